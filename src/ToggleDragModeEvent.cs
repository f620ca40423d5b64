/// <summary>
/// Not stored for replay; sets the drag selection mode.
/// </summary>
public class ToggleDragModeEvent : GameEvent
{
	public DragModeEnum dragMode;

	public ToggleDragModeEvent(DragModeEnum _dragMode)
	{
		dragMode = _dragMode;
		storeEvent = false;
	}
}
