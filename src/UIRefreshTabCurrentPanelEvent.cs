using Common;

/// <summary>
/// Refreshes the current panel of the tabbed stack.
/// </summary>
public class UIRefreshTabCurrentPanelEvent : GameEvent
{
	public UIRefreshTabCurrentPanelEvent()
	{
		storeEvent = false;
	}
}
