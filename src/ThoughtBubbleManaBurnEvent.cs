using Common;

/// <summary>
/// Shows the mana burn thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleManaBurnEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleManaBurnEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
