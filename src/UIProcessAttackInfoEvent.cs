/// <summary>
/// Not stored for replay; shows the predicted outcome of an attack on the enemy.
/// </summary>
public class UIProcessAttackInfoEvent : GameEvent
{
	public AttackInfoObject attackInfo;
	public EnemyBase enemy;

	public UIProcessAttackInfoEvent(AttackInfoObject _attackInfo, EnemyBase _enemy)
	{
		attackInfo = _attackInfo;
		enemy = _enemy;
		storeEvent = false;
	}
}
