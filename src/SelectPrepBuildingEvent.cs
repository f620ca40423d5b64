/// <summary>
/// Holds one BuildingBase and clears storeEvent.
/// </summary>
public class SelectPrepBuildingEvent : GameEvent
{
	public BuildingBase building;

	public SelectPrepBuildingEvent(BuildingBase _building)
	{
		building = _building;
        storeEvent = false;
	}
}
