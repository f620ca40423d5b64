/// <summary>
/// Gives an enemy and a target x/y cell, stored without bounds checks. storeEvent stays true, and
/// ToString needs a non-null enemy.
/// </summary>
public class EnemyRetreatEvent : GameEvent
{
	public EnemyBase enemy;
	public int targetX;
	public int targetY;
	
	public EnemyRetreatEvent(EnemyBase _enemy, int _targetX, int _targetY)
	{
		enemy = _enemy;
		targetX = _targetX;
		targetY = _targetY;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' retreats";
	}
}
