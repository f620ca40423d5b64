/// <summary>
/// Holds the clicked grid position and leaves storeEvent at the base default of true.
/// </summary>
public class ClickAndDragOffGridBlockEvent : GameEvent
{
	public GridPos clickPos;

	public ClickAndDragOffGridBlockEvent(GridPos _clickPos)
	{
		clickPos = _clickPos;
	}
}
