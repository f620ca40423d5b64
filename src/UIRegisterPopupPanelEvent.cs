/// <summary>
/// Not stored for replay; registers a popup panel that blocks the screen behind a fade cover of
/// the given opacity. zDepth, when given, also moves the panel to that z.
/// </summary>
public class UIRegisterPopupPanelEvent : GameEvent
{
	public InfoPanelBase panel;
	public float blockerOpacity;
	public float? zDepth;

	public UIRegisterPopupPanelEvent(InfoPanelBase _panel, float _blockerOpacity)
	{
		panel = _panel;
		blockerOpacity = _blockerOpacity;
		zDepth = null;
		storeEvent = false;
	}

	public UIRegisterPopupPanelEvent(InfoPanelBase _panel, float _zDepth, float _blockerOpacity)
	{
		panel = _panel;
		blockerOpacity = _blockerOpacity;
		zDepth = _zDepth;
		storeEvent = false;
	}
}
