/// <summary>
/// Names one enemy and keeps storeEvent true; ToString needs a non-null enemy.
/// </summary>
public class EnemyQuietRemoveEvent : GameEvent
{
	public EnemyBase enemy;
	
	public EnemyQuietRemoveEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' removed";
	}
}
