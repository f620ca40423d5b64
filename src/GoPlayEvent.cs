using Common;

/// <summary>
/// Starts the prepared dungeon run.
/// </summary>
public class GoPlayEvent : GameEvent
{
	public GoPlayEvent()
	{
		storeEvent = false;
	}
}
