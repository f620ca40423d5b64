/// <summary>
/// Not stored for replay; ends the current UI animation and releases the next queued UI event.
/// </summary>
public class UIAnimationEndedEvent : GameEvent
{
	public UIAnimationEndedEvent()
	{
		storeEvent = false;
	}
}
