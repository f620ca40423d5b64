/// <summary>
/// A shop selling one item at a price in gold; spent once the item is bought.
/// </summary>
public class ShopInteraction : PickupBase
{
	public InventoryItem item;
	public int price;
	public bool spent;

	public ShopInteraction(InventoryItem _item, int _price, int _spriteNumber)
		: base(typeof(UIAddShopPanel), _spriteNumber)
	{
		item = _item;
		price = _price;
		spent = false;
	}
}
