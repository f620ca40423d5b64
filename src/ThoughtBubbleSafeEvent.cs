using Common;

/// <summary>
/// Shows the safe thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleSafeEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleSafeEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
