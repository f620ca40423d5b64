using Common;

/// <summary>
/// Dragging a loot item from the preparations panel toward a locker slot.
/// </summary>
public class DragLockerableItemEvent : GameEvent
{
	public InventoryItem item;
	public PrepOverlayButton button;

	public DragLockerableItemEvent(InventoryItem _item, PrepOverlayButton _button)
	{
		item = _item;
		button = _button;
		storeEvent = false;
	}
}
