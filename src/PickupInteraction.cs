/// <summary>
/// An item lying in the dungeon; interacting shows the pickup panel.
/// </summary>
public class PickupInteraction : PickupBase
{
	public InventoryItem item;

	public PickupInteraction(InventoryItem _item)
		: base(typeof(UIAddPickupPanel), _item.droppedSpriteNumber)
	{
		item = _item;
	}
}
