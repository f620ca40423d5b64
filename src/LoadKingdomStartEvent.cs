using Common;

/// <summary>
/// Loads a profile's kingdom once login is done.
/// </summary>
public class LoadKingdomStartEvent : GameEvent
{
	public string profileName;

	public LoadKingdomStartEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
