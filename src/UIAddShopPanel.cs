/// <summary>
/// Not stored for replay; adds the info panel of the shop to the panel stack.
/// </summary>
public class UIAddShopPanel : GameEvent
{
	public ShopInteraction shop;

	public UIAddShopPanel(ShopInteraction _shop)
	{
		shop = _shop;
		storeEvent = false;
	}
}
