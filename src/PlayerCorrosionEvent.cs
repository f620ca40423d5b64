using Common;

/// <summary>
/// The player is corroded by an enemy.
/// </summary>
public class PlayerCorrosionEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public PlayerCorrosionEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
}
