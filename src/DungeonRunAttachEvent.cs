/*
 * Holds a DungeonRunSaveData exactly as given and clears storeEvent.
 */
using Common;

public class DungeonRunAttachEvent : GameEvent
{
	public DungeonRunSaveData dungeonRun;

	public DungeonRunAttachEvent(DungeonRunSaveData _dungeonRunData)
	{
		dungeonRun = _dungeonRunData;
		
		storeEvent = false;
	}
}
