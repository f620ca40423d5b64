using Common;

/// <summary>
/// Sets the waiting panel's message.
/// </summary>
public class UIUpdateWaitingPanelEvent : GameEvent
{
	public string message;

	public UIUpdateWaitingPanelEvent(string _message)
	{
		message = _message;
		storeEvent = false;
	}
}
