/// <summary>
/// Names a building by string along with its new BuildingSlot, and clears storeEvent.
/// </summary>
public class LoadSlotEvent : GameEvent
{
	public string buildingType;
    public BuildingSlot newSlot;

	public LoadSlotEvent(string _buildingType, BuildingSlot _newSlot)
	{
		buildingType = _buildingType;
		newSlot = _newSlot;
		storeEvent = false;
	}
}
