using Common;

/// <summary>
/// The player picks up the item lying in a pickup.
/// </summary>
public class ItemPickupEvent : GameEvent
{
	public InventoryItem item;
	public PickupInteraction pickup;

	public ItemPickupEvent(InventoryItem _item, PickupInteraction _pickup)
	{
		item = _item;
		pickup = _pickup;
	}
}
