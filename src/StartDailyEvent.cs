/// <summary>
/// A data-free event whose constructor only clears storeEvent.
/// </summary>
public class StartDailyEvent : GameEvent
{
	public StartDailyEvent()
	{
		storeEvent = false;
	}
}
