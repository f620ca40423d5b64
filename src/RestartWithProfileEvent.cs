using Common;

/// <summary>
/// Starts again with the named profile.
/// </summary>
public class RestartWithProfileEvent : GameEvent
{
	public string profileName;

	public RestartWithProfileEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
