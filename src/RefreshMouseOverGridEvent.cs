/// <summary>
/// Not stored for replay; re-sends the mouse-over event for the grid position under the mouse.
/// </summary>
public class RefreshMouseOverGridEvent : GameEvent
{
	public RefreshMouseOverGridEvent()
	{
		storeEvent = false;
	}
}
