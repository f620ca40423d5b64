/*
 * Holds an enemy and a damage value, and leaves storeEvent true.
 */
using Common;

public class RecordEnemyRegenLossEvent : GameEvent
{
	public EnemyBase enemy;
	public int damage;
	
	public RecordEnemyRegenLossEvent(EnemyBase _enemy, int _damage)
	{
		enemy = _enemy;
		damage = _damage;
	}
}
