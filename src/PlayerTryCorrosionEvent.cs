using Common;

/// <summary>
/// An enemy tries to corrode the player.
/// </summary>
public class PlayerTryCorrosionEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public AttackInfoObject attackInfo;

	public PlayerTryCorrosionEvent(PlayerObject _player, EnemyBase _enemy, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		attackInfo = _attackInfo;
	}
}
