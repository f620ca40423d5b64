/// <summary>
/// Not stored for replay; adds or removes the special edition buildings to match InfoCarrier.
/// </summary>
public class ResolveSpecialEditionEvent : GameEvent
{
	public ResolveSpecialEditionEvent()
	{
		storeEvent = false;
	}
}
