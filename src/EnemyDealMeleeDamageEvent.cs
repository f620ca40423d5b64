/*
 * Like the attempted melee event, but adds a dealsDamage flag. All seven values are stored
 * unchanged and storeEvent is cleared. ToString prints only damage and delay.
 */
using Common;

public class EnemyDealMeleeDamageEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int damage;
	public float delay;
	public bool allowRetaliation;
	/// <summary>
	/// Kept apart from damage, so a nonzero damage value can travel with dealsDamage false.
	/// </summary>
	public bool dealsDamage;
    public AttackInfoObject attackInfo;

	public EnemyDealMeleeDamageEvent(PlayerObject _player, EnemyBase _enemy, int _damage, bool _allowRetaliation, float _delay, bool _dealsDamage, AttackInfoObject _attackInfo)
	{
		player = _player;
		enemy = _enemy;
		damage = _damage;
		dealsDamage = _dealsDamage;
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
