/*
 * A data-free event whose constructor only clears storeEvent.
 */
using Common;
using UnityEngine;

public class GoPlayDailyEvent : GameEvent
{
    public GoPlayDailyEvent()
    {
        storeEvent = false;
    }
}
