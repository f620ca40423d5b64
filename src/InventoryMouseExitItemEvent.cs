using Common;

/// <summary>
/// The mouse left an inventory item.
/// </summary>
public class InventoryMouseExitItemEvent : GameEvent
{
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryMouseExitItemEvent(InventorySlot _slot, InventoryItem _item)
	{
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
