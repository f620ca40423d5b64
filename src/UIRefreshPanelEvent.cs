/// <summary>
/// Not stored for replay; refreshes the panel.
/// </summary>
public class UIRefreshPanelEvent : GameEvent
{
	public InfoPanelBase panel;

	public UIRefreshPanelEvent(InfoPanelBase _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
