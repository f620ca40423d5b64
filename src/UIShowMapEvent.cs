using Common;

/// <summary>
/// Switches to the map view.
/// </summary>
public class UIShowMapEvent : GameEvent
{
	public UIShowMapEvent()
	{
		storeEvent = false;
	}
}
