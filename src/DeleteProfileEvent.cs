using Common;

/// <summary>
/// Deletes the named profile.
/// </summary>
public class DeleteProfileEvent : GameEvent
{
	public string profileName;

	public DeleteProfileEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
