/// <summary>
/// Names the enemy and leaves storeEvent true; ToString throws on a null enemy.
/// </summary>
public class EnemyRemoveSlowEvent : GameEvent
{
	public EnemyBase enemy;
	
	public EnemyRemoveSlowEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' has Slow Effects removed";
	}
}
