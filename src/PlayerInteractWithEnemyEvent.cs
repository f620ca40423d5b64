/// <summary>
/// Stored by default; the player acts on the enemy, before any attack is made.
/// </summary>
public class PlayerInteractWithEnemyEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public PlayerInteractWithEnemyEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
}
