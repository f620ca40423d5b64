using Common;

/// <summary>
/// Hides the waiting panel.
/// </summary>
public class UIHideWaitingPanelEvent : GameEvent
{
	public UIHideWaitingPanelEvent()
	{
		storeEvent = false;
	}
}
