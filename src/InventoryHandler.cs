/// <summary>
/// Carries out the inventory events on the player's Inventory: adding, removing and using items.
/// mouseOverSlot is the slot under the mouse, or null.
/// </summary>
public class InventoryHandler : GameEventHandler
{
	public InventorySlot mouseOverSlot;

	public InventoryHandler()
		: base(1)
	{
		typeList.Add(typeof(InventoryAddItemEvent));
		typeList.Add(typeof(InventoryRemoveItemEvent));
		typeList.Add(typeof(InventoryTryUseItemEvent));
	}

	public virtual void ProcessGameEvent(InventoryAddItemEvent _event)
	{
		_event.player.Inventory.AddItem(_event.item);
	}

	public virtual void ProcessGameEvent(InventoryRemoveItemEvent _event)
	{
		_event.player.Inventory.RemoveItem(_event.item);
	}

	/// <summary>
	/// Items that cannot be used now are left alone.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryTryUseItemEvent _event)
	{
		if (_event.item != null && _event.item.CanUseNow())
		{
			_event.item.UseItem();
		}
	}
}
