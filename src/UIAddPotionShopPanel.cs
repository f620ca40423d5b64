/// <summary>
/// Not stored for replay; adds the info panel of the potion shop to the panel stack.
/// </summary>
public class UIAddPotionShopPanel : GameEvent
{
	public ShopInteraction shop;

	public UIAddPotionShopPanel(ShopInteraction _shop)
	{
		shop = _shop;
		storeEvent = false;
	}
}
