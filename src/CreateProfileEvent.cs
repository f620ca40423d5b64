using Common;

/// <summary>
/// Makes a new profile of this name.
/// </summary>
public class CreateProfileEvent : GameEvent
{
	public string profileName;

	public CreateProfileEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
