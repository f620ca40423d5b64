/// <summary>
/// Stored by default; the item leaves the player's inventory.
/// </summary>
public class InventoryRemoveItemEvent : GameEvent
{
	public PlayerObject player;
	public InventoryItem item;

	public InventoryRemoveItemEvent(PlayerObject _player, InventoryItem _item)
	{
		player = _player;
		item = _item;
	}

	public override string ToString()
	{
		return base.ToString() + " Remove item " + item.GetType().Name;
	}
}
