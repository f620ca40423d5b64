using Common;

/// <summary>
/// An item was taken from a shop.
/// </summary>
public class ShopPickupEvent : GameEvent
{
	public ShopInteraction shop;

	public ShopPickupEvent(ShopInteraction _shop)
	{
		shop = _shop;
	}
}
