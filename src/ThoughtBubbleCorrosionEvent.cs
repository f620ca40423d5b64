using Common;

/// <summary>
/// Shows the corrosion thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleCorrosionEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleCorrosionEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
