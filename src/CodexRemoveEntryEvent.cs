/*
 * Holds the codex entry key to act on and clears storeEvent.
 */
using Common;

public class CodexRemoveEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexRemoveEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;

        storeEvent = false;
	}
}
