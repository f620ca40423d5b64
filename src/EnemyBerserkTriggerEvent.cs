/// <summary>
/// Names one enemy and keeps storeEvent true; ToString throws if enemy is null.
/// </summary>
public class EnemyBerserkTriggerEvent : GameEvent
{
	public EnemyBase enemy;

	public EnemyBerserkTriggerEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' triggered berserk";
	}
}
