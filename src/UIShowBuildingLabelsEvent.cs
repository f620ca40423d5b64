using Common;

/// <summary>
/// Shows or hides the building labels on the map.
/// </summary>
public class UIShowBuildingLabelsEvent : GameEvent
{
	public bool show;

	public UIShowBuildingLabelsEvent(bool _show)
	{
		show = _show;
		storeEvent = false;
	}
}
