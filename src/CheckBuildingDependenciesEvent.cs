/// <summary>
/// Not stored for replay; checks the active quests once the building has been set up.
/// </summary>
public class CheckBuildingDependenciesEvent : GameEvent
{
	public BuildingBase building;

	public CheckBuildingDependenciesEvent(BuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
