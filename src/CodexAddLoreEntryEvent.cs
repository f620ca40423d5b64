/*
 * Keeps the codex entry key passed in and turns storeEvent off.
 */
using Common;

public class CodexAddLoreEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddLoreEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
