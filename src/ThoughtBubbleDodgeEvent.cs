using Common;

/// <summary>
/// Shows the dodge thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleDodgeEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleDodgeEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
