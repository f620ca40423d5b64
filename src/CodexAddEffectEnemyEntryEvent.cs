/*
 * Holds a codex entry key string as given and clears storeEvent.
 */
using Common;

public class CodexAddEffectEnemyEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexAddEffectEnemyEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
