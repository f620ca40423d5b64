/// <summary>
/// Stored by default; the item goes into the player's inventory.
/// </summary>
public class InventoryAddItemEvent : GameEvent
{
	public PlayerObject player;
	public InventoryItem item;

	public InventoryAddItemEvent(PlayerObject _player, InventoryItem _item)
	{
		player = _player;
		item = _item;
	}

	public override string ToString()
	{
		return base.ToString() + " Add item " + item.GetType().Name;
	}
}
