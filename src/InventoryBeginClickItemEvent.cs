/// <summary>
/// Not stored for replay; the item's button was pressed; button is null when a key chose the item.
/// </summary>
public class InventoryBeginClickItemEvent : GameEvent
{
	public InventoryItemButton button;
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryBeginClickItemEvent(InventoryItemButton _button, InventorySlot _slot, InventoryItem _item)
	{
		button = _button;
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
