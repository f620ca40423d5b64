/// <summary>
/// Not stored for replay; switches the kingdom to a new state.
/// </summary>
public class SetStateEvent : GameEvent
{
	public KingdomState newState;

	public SetStateEvent(KingdomState _newState)
	{
		newState = _newState;
		storeEvent = false;
	}
}
