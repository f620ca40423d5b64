/// <summary>
/// Not stored for replay; checks the chosen race and class against the kingdom's restricted race-classes.
/// </summary>
public class CheckRaceClassRestrictionEvent : GameEvent
{
	public CheckRaceClassRestrictionEvent()
	{
		storeEvent = false;
	}
}
