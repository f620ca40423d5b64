using Common;

/// <summary>
/// An enemy tries to curse the player.
/// </summary>
public class PlayerTryCurseEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public AttackInfoObject attackInfo;

	public PlayerTryCurseEvent(PlayerObject _player, EnemyBase _enemy, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		attackInfo = _attackInfo;
	}
}
