/// <summary>
/// Not stored for replay; refreshes every panel in the tabbed panel stack.
/// </summary>
public class UIRefreshTabPanelsEvent : GameEvent
{
	public UIRefreshTabPanelsEvent()
	{
		storeEvent = false;
	}
}
