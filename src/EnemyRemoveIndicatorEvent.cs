/// <summary>
/// Holds a single grid position and keeps storeEvent at true.
/// </summary>
public class EnemyRemoveIndicatorEvent : GameEvent
{
    public GridPos gridPos;

	public EnemyRemoveIndicatorEvent(GridPos _gridPos)
	{
		gridPos = _gridPos;
    }
}
