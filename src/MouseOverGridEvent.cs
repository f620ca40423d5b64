/// <summary>
/// Not stored for replay; the mouse is over this grid position.
/// </summary>
public class MouseOverGridEvent : GameEvent
{
	public GridPos gridPos;

	public MouseOverGridEvent(GridPos _gridPos)
	{
		gridPos = _gridPos;
		storeEvent = false;
	}
}
