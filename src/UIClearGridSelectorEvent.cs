/// <summary>
/// Not stored for replay; moves the grid selector off the screen.
/// </summary>
public class UIClearGridSelectorEvent : GameEvent
{
	public UIClearGridSelectorEvent()
	{
		storeEvent = false;
	}
}
