using Common;

/// <summary>
/// Shows the victory thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleVictoryEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleVictoryEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
