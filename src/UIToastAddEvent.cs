/// <summary>
/// Not stored for replay; hands the toast to the toast manager once no UI animation is playing.
/// </summary>
public class UIToastAddEvent : GameEvent
{
	public ToastPanelBase panel;

	public UIToastAddEvent(ToastPanelBase _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
