/// <summary>
/// Not stored for replay; keeps the current click from reaching the grid.
/// </summary>
public class UIBlockCurrentClickEvent : GameEvent
{
	public UIBlockCurrentClickEvent()
	{
		storeEvent = false;
	}
}
