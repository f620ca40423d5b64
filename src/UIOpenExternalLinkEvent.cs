/// <summary>
/// Not stored for replay; opens the web address in the system's browser.
/// </summary>
public class UIOpenExternalLinkEvent : GameEvent
{
	public string url;

	public UIOpenExternalLinkEvent(string _url)
	{
		url = _url;
		storeEvent = false;
	}
}
