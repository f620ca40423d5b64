using Common;

/// <summary>
/// The profile list could not be loaded.
/// </summary>
public class UIProfileListErrorEvent : GameEvent
{
	public UIProfileListErrorEvent()
	{
		storeEvent = false;
	}
}
