/*
 * Holds one codex entry key, unchecked, and turns storeEvent off.
 */
using Common;

public class CodexAddClassEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexAddClassEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
