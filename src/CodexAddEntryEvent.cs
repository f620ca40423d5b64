/*
 * Holds one codex entry key string and clears storeEvent on construction.
 */
using Common;

public class CodexAddEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexAddEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
