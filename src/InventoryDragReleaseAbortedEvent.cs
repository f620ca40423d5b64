using Common;

/// <summary>
/// A dragged item was let go where it cannot go.
/// </summary>
public class InventoryDragReleaseAbortedEvent : GameEvent
{
	public InventoryItemButton button;
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryDragReleaseAbortedEvent(InventoryItemButton _button, InventorySlot _slot, InventoryItem _item)
	{
		button = _button;
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
