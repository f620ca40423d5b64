using Common;

/// <summary>
/// The mouse was released off the dungeon grid.
/// </summary>
public class OffGridClickEvent : GameEvent
{
	public OffGridClickEvent()
	{
		storeEvent = false;
	}
}
