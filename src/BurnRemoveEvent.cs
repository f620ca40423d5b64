/// <summary>
/// Stored by default; every burn stack is taken off the enemy.
/// </summary>
public class BurnRemoveEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public BurnRemoveEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
}
