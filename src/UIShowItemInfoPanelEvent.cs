/// <summary>
/// Not stored for replay; shows the item in the character info panel.
/// </summary>
public class UIShowItemInfoPanelEvent : GameEvent
{
	public InventoryItem item;

	public UIShowItemInfoPanelEvent(InventoryItem _item)
	{
		item = _item;
		storeEvent = false;
	}
}
