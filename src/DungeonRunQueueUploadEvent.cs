/*
 * Wraps one DungeonRunSaveData unchanged and turns storeEvent off in its constructor.
 */
using Common;

public class DungeonRunQueueUploadEvent : GameEvent
{
    public DungeonRunSaveData dungeonRun;

    public DungeonRunQueueUploadEvent(DungeonRunSaveData _dungeonRunData)
    {
        dungeonRun = _dungeonRunData;

        storeEvent = false;
    }
}
