/// <summary>
/// Not stored for replay; queues the setup of a dungeon building behind the kingdom's UI
/// animations.
/// </summary>
public class UIDungeonBuildingSetupEvent : GameEvent
{
	public DungeonBuildingBase building;

	public UIDungeonBuildingSetupEvent(DungeonBuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
