/*
 * Holds one codex entry key string and clears storeEvent.
 */
using Common;

public class CodexAddItemEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddItemEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
