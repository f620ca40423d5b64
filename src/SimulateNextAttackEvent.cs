using Common;

/// <summary>
/// Previews the next attack on an enemy.
/// </summary>
public class SimulateNextAttackEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public AttackInfoObject attackInfo;

	public SimulateNextAttackEvent(PlayerObject _player, EnemyBase _enemy, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		attackInfo = _attackInfo;
		storeEvent = false;
	}
}
