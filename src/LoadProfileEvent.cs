using Common;

/// <summary>
/// Loads the named profile.
/// </summary>
public class LoadProfileEvent : GameEvent
{
	public string profileName;

	public LoadProfileEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
