/// <summary>
/// Not stored for replay; checks the chosen race and class against the active quest's restrictions.
/// </summary>
public class CheckRaceClassRestrictionEvent : GameEvent
{
	public CheckRaceClassRestrictionEvent()
	{
		storeEvent = false;
	}
}
