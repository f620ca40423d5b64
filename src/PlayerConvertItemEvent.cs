/// <summary>
/// Stored by default; the player converts the item. Handlers may add to conversionAmount before
/// it is credited.
/// </summary>
public class PlayerConvertItemEvent : GameEvent
{
	public PlayerObject player;
	public InventoryItem item;
	public int conversionAmount;

	public PlayerConvertItemEvent(PlayerObject _player, InventoryItem _item, int _conversionAmount)
	{
		player = _player;
		item = _item;
		conversionAmount = _conversionAmount;
	}

	public override string ToString()
	{
		return base.ToString() + " Convert " + item.GetType().Name + " for " + conversionAmount;
	}
}
