using Common;

/// <summary>
/// Shows the weaken thought bubble between the player and an enemy.
/// </summary>
public class ThoughtBubbleWeakenEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public ThoughtBubbleWeakenEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		storeEvent = false;
	}
}
