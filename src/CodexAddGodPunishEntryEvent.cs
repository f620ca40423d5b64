/*
 * Stores the given codex entry key and sets storeEvent to false.
 */
using Common;

public class CodexAddGodPunishEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexAddGodPunishEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
