using Common;

/// <summary>
/// Loads the saved dungeon runs of a profile.
/// </summary>
public class LoadDungeonRunsEvent : GameEvent
{
	public string profileName;

	public LoadDungeonRunsEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
