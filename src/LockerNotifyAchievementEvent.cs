/*
 * A data-free event whose constructor only sets storeEvent to false.
 */
using Common;
using UnityEngine;

public class LockerNotifyAchievementEvent : GameEvent
{
    public LockerNotifyAchievementEvent()
    {
		storeEvent = false;
    }
}
