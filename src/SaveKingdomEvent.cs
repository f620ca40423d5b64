using System;

/// <summary>
/// Saves the kingdom of the profile; eventType is the type of the event or panel that asked for
/// the save. Like the other save events it leaves storeEvent as GameEvent sets it.
/// </summary>
public class SaveKingdomEvent : GameEvent
{
	public string profileName;
	public Type eventType;

	public SaveKingdomEvent(string _profileName, Type _eventType)
	{
		profileName = _profileName;
		eventType = _eventType;
	}
}
