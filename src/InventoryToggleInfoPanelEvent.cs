/// <summary>
/// Not stored for replay; shows the info panel of the item in the slot, or with show false
/// closes it (slot and item may then be null).
/// </summary>
public class InventoryToggleInfoPanelEvent : GameEvent
{
	public bool show;
	public InventorySlot slot;
	public InventoryItem item;

	public InventoryToggleInfoPanelEvent(bool _show, InventorySlot _slot, InventoryItem _item)
	{
		show = _show;
		slot = _slot;
		item = _item;
		storeEvent = false;
	}
}
