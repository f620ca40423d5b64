/// <summary>
/// Names the enemy and keeps storeEvent true; a null enemy breaks ToString.
/// </summary>
public class EnemyReviveEvent : GameEvent
{
	public EnemyBase enemy;

	public EnemyReviveEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' revives";
	}
}
