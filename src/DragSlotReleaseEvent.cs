/*
 * Records a slot, a building and an info panel, and clears storeEvent. The constructor takes them
 * in the order slot, building, panel, which differs from the order of the fields.
 */
using Common;

public class DragSlotReleaseEvent : GameEvent
{
	public BuildingBase building;
	public BuildingSlot slot;
	public InfoPanelBase panel;

    public DragSlotReleaseEvent(BuildingSlot _slot, BuildingBase _building, InfoPanelBase _panel)
	{
        building = _building;
		panel = _panel;
        slot = _slot;
        storeEvent = false;
	}
}
