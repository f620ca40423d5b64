/// <summary>
/// Stored by default; the player attacks the enemy, with the predicted outcome in attackInfo.
/// </summary>
public class AttackEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public AttackInfoObject attackInfo;

	public AttackEvent(PlayerObject _player, EnemyBase _enemy, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		attackInfo = _attackInfo;
	}

	public override string ToString()
	{
		return base.ToString() + " Player attacks '" + enemy.Name + "'";
	}
}
