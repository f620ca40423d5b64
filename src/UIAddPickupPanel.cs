/// <summary>
/// Not stored for replay; adds the info panel of the pickup to the panel stack.
/// </summary>
public class UIAddPickupPanel : GameEvent
{
	public PickupInteraction item;

	public UIAddPickupPanel(PickupInteraction _item)
	{
		item = _item;
		storeEvent = false;
	}
}
