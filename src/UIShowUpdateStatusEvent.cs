using Common;

/// <summary>
/// Shows the update status; a second line holds the download address.
/// </summary>
public class UIShowUpdateStatusEvent : GameEvent
{
	public string updateText;

	public UIShowUpdateStatusEvent(string _updateText)
	{
		updateText = _updateText;
		storeEvent = false;
	}
}
