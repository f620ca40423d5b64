/*
 * Carries no data; its constructor turns off storeEvent, which GameEvent defaults to true.
 */
using Common;
using UnityEngine;

public class CancelDailyPrepEvent : GameEvent
{
    public CancelDailyPrepEvent()
    {
        storeEvent = false;
    }
}
