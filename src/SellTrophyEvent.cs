/// <summary>
/// Not stored for replay; sells a trophy the last run brought home to the Taxidermist.
/// </summary>
public class SellTrophyEvent : GameEvent
{
	public InventoryItem trophy;
	public int price;

	public SellTrophyEvent(InventoryItem _trophy, int _price)
	{
		trophy = _trophy;
		price = _price;
		storeEvent = false;
	}
}
