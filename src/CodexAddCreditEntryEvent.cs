/*
 * Stores the codex entry key passed in and sets storeEvent false.
 */
using Common;

public class CodexAddCreditEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddCreditEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
