/// <summary>
/// Not stored for replay; clears the chosen quest, dungeon, race, class and preparations.
/// </summary>
public class ClearSetupEvent : GameEvent
{
	public ClearSetupEvent()
	{
		storeEvent = false;
	}
}
