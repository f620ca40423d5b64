using Common;

/// <summary>
/// Shows the lower resist thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleLowerResistEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleLowerResistEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
