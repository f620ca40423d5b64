/*
 * Takes no input, keeps storeEvent true and starts cancelled at false.
 */
using Common;

public class DungeonExitEvent : GameEvent
{
	public bool cancelled;

	public DungeonExitEvent()
	{
		cancelled = false;
	}
}
