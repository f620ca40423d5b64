/// <summary>
/// Stored by default; the player's burning strike sets the enemy burning, one more stack each hit.
/// </summary>
public class BurnEnemyEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public BurnEnemyEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
}
