using Common;

/// <summary>
/// All dungeon runs have been loaded.
/// </summary>
public class LoadRunsCompleteEvent : GameEvent
{
	public LoadRunsCompleteEvent()
	{
		storeEvent = false;
	}
}
