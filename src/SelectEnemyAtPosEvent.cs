/// <summary>
/// Not stored for replay; selects the enemy standing at the grid position.
/// </summary>
public class SelectEnemyAtPosEvent : GameEvent
{
	public GridPos pos;

	public SelectEnemyAtPosEvent(GridPos _pos)
	{
		pos = _pos;
		storeEvent = false;
	}
}
