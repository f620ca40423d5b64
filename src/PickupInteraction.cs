/// <summary>
/// An item lying in the dungeon; interacting shows the pickup panel, an enemy's trophy the trophy's.
/// </summary>
public class PickupInteraction : PickupBase
{
	public InventoryItem item;

	public PickupInteraction(InventoryItem _item)
		: base((_item.ItemType & InventoryItemType.Trophy) != 0 ? typeof(UIAddEnemyTrophyPanel) : typeof(UIAddPickupPanel), _item.droppedSpriteNumber)
	{
		item = _item;
	}
}
