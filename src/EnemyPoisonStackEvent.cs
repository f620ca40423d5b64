/*
 * Like the plain poison event, but adds a poisonStacks count that is stored unchecked. ToString
 * leaves out the count and reads enemy.Name, so enemy must be set.
 */
using Common;

public class EnemyPoisonStackEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
    public int poisonStacks;

	public EnemyPoisonStackEvent(PlayerObject _player, EnemyBase _enemy, int _poisonStacks)
	{
		player = _player;
		enemy = _enemy;
		poisonStacks = _poisonStacks;
	}

	public override string ToString()
	{
		return base.ToString() + " Trying to poison Enemy '" + enemy.Name + "'.";
	}
}
