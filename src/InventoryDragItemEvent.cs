/// <summary>
/// Not stored for replay; the item is being dragged out of its slot.
/// </summary>
public class InventoryDragItemEvent : GameEvent
{
	public InventoryItemButton button;
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryDragItemEvent(InventoryItemButton _button, InventorySlot _slot, InventoryItem _item)
	{
		button = _button;
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
