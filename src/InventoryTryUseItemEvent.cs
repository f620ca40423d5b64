using System;

/// <summary>
/// Stored by default; the player tries to use the item in the slot. itemType is the item's own
/// type, noted when the event is made.
/// </summary>
public class InventoryTryUseItemEvent : GameEvent
{
	public InventorySlot slot;
	public InventoryItem item;
	public Type itemType;

	public InventoryTryUseItemEvent(InventorySlot _slot, InventoryItem _item)
	{
		slot = _slot;
		item = _item;
		itemType = _item.GetType();
	}

	public override string ToString()
	{
		return base.ToString() + " Try to use " + itemType.Name;
	}
}
