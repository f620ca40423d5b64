/*
 * Describes a melee hit an enemy attempts on the player. It stores the damage, the delay, whether
 * retaliation is allowed and the AttackInfoObject exactly as given, and clears storeEvent.
 */
using Common;

public class EnemyAttemptMeleeDamageEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int damage;
	public float delay;
	public bool allowRetaliation;
	public AttackInfoObject attackInfo;

	public EnemyAttemptMeleeDamageEvent(PlayerObject _player, EnemyBase _enemy, int _damage, bool _allowRetaliation, float _delay, AttackInfoObject _attackInfo)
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
		// For example, damage 4 and delay 0 append " (Damage: 4, delay: 0)" to the base text.
		return base.ToString() + " (Damage: " + damage + ", delay: " + delay + ")";
	}
}
