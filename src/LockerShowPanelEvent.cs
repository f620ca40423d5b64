/// <summary>
/// Carries one BuildingPanel_Preps, stored as given, and clears storeEvent.
/// </summary>
public class LockerShowPanelEvent : GameEvent
{
	public BuildingPanel_Preps panel;

	public LockerShowPanelEvent(BuildingPanel_Preps _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
