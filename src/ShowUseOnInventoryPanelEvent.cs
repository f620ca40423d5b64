using Common;

/// <summary>
/// Opens the panel to pick the inventory item to use this item on.
/// </summary>
public class ShowUseOnInventoryPanelEvent : GameEvent
{
	public InventoryItem item;

	public ShowUseOnInventoryPanelEvent(InventoryItem _item)
	{
		item = _item;
		storeEvent = false;
	}
}
