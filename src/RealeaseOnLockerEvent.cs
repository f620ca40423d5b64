/*
 * Names a locker slot index, the info panel and the replaced InventoryItem, all stored as given,
 * and clears storeEvent.
 */
using Common;
using UnityEngine;

public class RealeaseOnLockerEvent : GameEvent
{
    public int slotIndex;
	public InfoPanelBase panel;
	public InventoryItem replacedItem;

    public RealeaseOnLockerEvent(int _slotIndex, InfoPanelBase _panel, InventoryItem _replacedItem)
	{
		slotIndex = _slotIndex;
		panel = _panel;
		replacedItem = _replacedItem;
        storeEvent = false;
	}
}
