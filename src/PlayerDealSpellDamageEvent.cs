/// <summary>
/// Not stored for replay; the player's spell damages the enemy. applyResist is false when the
/// damage already has the enemy's magic resistance taken off, as burn damage has.
/// </summary>
public class PlayerDealSpellDamageEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int damage;
	public bool applyResist;
	public AttackInfoObject attackInfo;

	public PlayerDealSpellDamageEvent(PlayerObject _player, EnemyBase _enemy, int _damage, bool _applyResist, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		damage = _damage;
		applyResist = _applyResist;
		attackInfo = _attackInfo;
		storeEvent = false;
	}

	public override string ToString()
	{
		return base.ToString() + " (Spell damage: " + damage + ")";
	}
}
