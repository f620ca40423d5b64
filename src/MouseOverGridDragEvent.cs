/// <summary>
/// Not stored for replay; the mouse is dragged from one grid position to another.
/// </summary>
public class MouseOverGridDragEvent : GameEvent
{
	public GridPos gridPosFrom;
	public GridPos gridPosTo;

	public MouseOverGridDragEvent(GridPos _gridPosFrom, GridPos _gridPosTo)
	{
		gridPosFrom = _gridPosFrom;
		gridPosTo = _gridPosTo;
		storeEvent = false;
	}
}
