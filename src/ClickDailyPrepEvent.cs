/*
 * Bundles a slot index, its BuildingSlot and the DailyPreparationPool, all stored unchanged, and
 * clears storeEvent. Nothing checks that slotIndex matches slot, so callers must pass values that
 * agree.
 */
using Common;
using UnityEngine;

public class ClickDailyPrepEvent : GameEvent
{
    public int slotIndex;
    public BuildingSlot slot;
    public DailyPreparationPool prepPool;


    public ClickDailyPrepEvent(int _slotIndex, BuildingSlot _slot, DailyPreparationPool _prepPool)
    {
        slotIndex = _slotIndex;
        prepPool = _prepPool;
        slot = _slot;
        storeEvent = false;
    }
}
