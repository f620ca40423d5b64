using Common;

/// <summary>
/// The mouse is over an inventory item.
/// </summary>
public class InventoryMouseOverItemEvent : GameEvent
{
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryMouseOverItemEvent(InventorySlot _slot, InventoryItem _item)
	{
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
