using Common;

/// <summary>
/// Shows the poison thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubblePoisonEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubblePoisonEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
