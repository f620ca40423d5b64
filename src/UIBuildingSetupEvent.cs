/// <summary>
/// Not stored for replay; queues the setup of a building behind the kingdom's UI animations.
/// </summary>
public class UIBuildingSetupEvent : GameEvent
{
	public BuildingBase building;

	public UIBuildingSetupEvent(BuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
