using Common;

/// <summary>
/// Shows the petrify thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubblePetrifyEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubblePetrifyEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
