/*
 * Holds the player and the target enemy and keeps storeEvent true. ToString needs a non-null
 * enemy.
 */
using Common;

public class EnemyPoisonEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public EnemyPoisonEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}

	public override string ToString()
	{
		return base.ToString() + " Trying to poison Enemy '" + enemy.Name + "'.";
	}
}
