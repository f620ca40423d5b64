using Common;

/// <summary>
/// Shows the death thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleDeathEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleDeathEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
