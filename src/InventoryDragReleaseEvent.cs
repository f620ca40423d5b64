using Common;

/// <summary>
/// A dragged item was dropped on this inventory slot.
/// </summary>
public class InventoryDragReleaseEvent : GameEvent
{
	public InventoryItemButton button;
	public InventorySlot slot;

	public InventoryDragReleaseEvent(InventoryItemButton _button, InventorySlot _slot)
	{
		button = _button;
		slot = _slot;
	}
}
