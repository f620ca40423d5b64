/// <summary>
/// Not stored for replay; opens the building's panel.
/// </summary>
public class UIShowBuildingPanelEvent : GameEvent
{
	public BuildingBase building;

	public UIShowBuildingPanelEvent(BuildingBase _building)
	{
		building = _building;
		storeEvent = false;
	}
}
