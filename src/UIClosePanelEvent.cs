/// <summary>
/// Not stored for replay; destroys the panel. Handlers clear panel afterwards, so a repeated close
/// does nothing.
/// </summary>
public class UIClosePanelEvent : GameEvent
{
	public InfoPanelBase panel;

	public UIClosePanelEvent(InfoPanelBase _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
