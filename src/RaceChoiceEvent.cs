using System;

/// <summary>
/// Not stored for replay; the player picks the race for the next run.
/// </summary>
public class RaceChoiceEvent : GameEvent
{
	public Type raceType;
	public string raceName;

	public RaceChoiceEvent(Type _raceType, string _raceName)
	{
		raceType = _raceType;
		raceName = _raceName;
		storeEvent = false;
	}
}
