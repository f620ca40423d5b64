/// <summary>
/// Records the blink target and snapshots the enemy's current cell as oldGridPos, so it must be
/// built before the enemy moves. A null enemy throws in the constructor. storeEvent stays true.
/// </summary>
public class EnemyBlinkEvent : GameEvent
{
	public EnemyBase enemy;

	public GridPos gridPos;
	public GridPos oldGridPos;

	public bool distantAllowed;
	
	public EnemyBlinkEvent(EnemyBase _enemy, GridPos _gridPos, bool _distantAllowed)
	{
		enemy = _enemy;
		oldGridPos = new GridPos(enemy.GridPosX, enemy.GridPosY);
		gridPos = _gridPos;
		distantAllowed = _distantAllowed;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' blinks";
	}
}
