/*
 * A data-free event whose constructor clears storeEvent from the base default of true.
 */
using Common;
using UnityEngine;

public class CheckDailyStatsEvent : GameEvent
{
    public CheckDailyStatsEvent()
    {
        storeEvent = false;
    }
}
