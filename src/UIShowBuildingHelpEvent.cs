using Common;

/// <summary>
/// Shows the help panel of a building.
/// </summary>
public class UIShowBuildingHelpEvent : GameEvent
{
	public DungeonBuildingBase building;

	public UIShowBuildingHelpEvent(DungeonBuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
