/*
 * Holds a codex entry key string, stored as given, and clears storeEvent.
 */
using Common;

public class CodexAddBossEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddBossEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
