using Common;

/// <summary>
/// Unlocks the tabbed panel.
/// </summary>
public class UIUnlockTabbedPanelEvent : GameEvent
{
	public UIUnlockTabbedPanelEvent()
	{
		storeEvent = false;
	}
}
