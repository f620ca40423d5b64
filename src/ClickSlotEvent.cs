/// <summary>
/// Not stored for replay; the player clicks a preparation slot of the building. panel is the
/// preparations panel the click came from, or null when it came from the building itself.
/// </summary>
public class ClickSlotEvent : GameEvent
{
	public BuildingSlot slot;
	public BuildingBase building;
	public BuildingSubPanel_Base panel;

	public ClickSlotEvent(BuildingSlot _slot, BuildingBase _building)
	{
		slot = _slot;
		building = _building;
		panel = null;
		storeEvent = false;
	}

	public ClickSlotEvent(BuildingSlot _slot, BuildingBase _building, BuildingSubPanel_Base _panel)
	{
		slot = _slot;
		building = _building;
		panel = _panel;
		storeEvent = false;
	}
}
