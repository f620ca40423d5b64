/// <summary>
/// Not stored for replay; like EnemyDealMeleeDamageEvent, with the player dealing the blow.
/// Handlers may raise damage before it is applied.
/// </summary>
public class PlayerDealMeleeDamageEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int damage;
	public bool allowRetaliation;
	public float delay;
	public AttackInfoObject attackInfo;

	public PlayerDealMeleeDamageEvent(PlayerObject _player, EnemyBase _enemy, int _damage, bool _allowRetaliation, float _delay, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		damage = _damage;
		allowRetaliation = _allowRetaliation;
		delay = _delay;
		attackInfo = _attackInfo;
		storeEvent = false;
	}

	public override string ToString()
	{
		return base.ToString() + " (Damage: " + damage + ", delay: " + delay + ")";
	}
}
