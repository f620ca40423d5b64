/// <summary>
/// Not stored for replay; closes the radial selection menu.
/// </summary>
public class CloseRadialSelectionEvent : GameEvent
{
	public CloseRadialSelectionEvent()
	{
		storeEvent = false;
	}
}
