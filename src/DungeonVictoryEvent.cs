/*
 * A data-free event that keeps the base defaults, so storeEvent remains true.
 */
using Common;

public class DungeonVictoryEvent : GameEvent
{
    public DungeonVictoryEvent() : base()
    {
    }
}
