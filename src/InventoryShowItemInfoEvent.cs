using Common;

/// <summary>
/// Shows the info panel of an inventory item.
/// </summary>
public class InventoryShowItemInfoEvent : GameEvent
{
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryShowItemInfoEvent(InventorySlot _slot, InventoryItem _item)
	{
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
