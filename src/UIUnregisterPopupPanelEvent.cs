/// <summary>
/// Not stored for replay; removes the popup panel from the screen's blocking panels.
/// </summary>
public class UIUnregisterPopupPanelEvent : GameEvent
{
	public InfoPanelBase panel;

	public UIUnregisterPopupPanelEvent(InfoPanelBase _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
