using Common;

/// <summary>
/// The player acts on the open panel.
/// </summary>
public class PlayerInteractPanelEvent : GameEvent
{
	public InfoPanelBase panel;

	public PlayerInteractPanelEvent(InfoPanelBase _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
