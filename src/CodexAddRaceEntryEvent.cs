/*
 * Stores a codex entry key unchanged and sets storeEvent false.
 */
using Common;

public class CodexAddRaceEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddRaceEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
