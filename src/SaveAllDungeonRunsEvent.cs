using Common;

/// <summary>
/// Saves every dungeon run of a profile.
/// </summary>
public class SaveAllDungeonRunsEvent : GameEvent
{
	public string profileName;

	public SaveAllDungeonRunsEvent(string _profileName)
	{
		profileName = _profileName;
		storeEvent = false;
	}
}
