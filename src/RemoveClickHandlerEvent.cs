using Common;

/// <summary>
/// Removes the dungeon click handler.
/// </summary>
public class RemoveClickHandlerEvent : GameEvent
{
	public RemoveClickHandlerEvent()
	{
		storeEvent = false;
	}
}
