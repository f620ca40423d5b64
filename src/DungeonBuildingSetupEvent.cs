/// <summary>
/// Carries one DungeonBuildingBase, stored as given, and clears storeEvent.
/// </summary>
public class DungeonBuildingSetupEvent : GameEvent
{
    public DungeonBuildingBase building;

    public DungeonBuildingSetupEvent(DungeonBuildingBase _building)
	{
		building = _building;        
		storeEvent = false;
	}
}
