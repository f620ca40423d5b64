/// <summary>
/// Holds one building and clears storeEvent, unlike the save-loaded events.
/// </summary>
public class BuildingSetupEvent : GameEvent
{
	public BuildingBase building;

	public BuildingSetupEvent(BuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
