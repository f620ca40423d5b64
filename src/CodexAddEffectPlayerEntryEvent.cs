/*
 * Keeps the given codex entry key unchanged and switches storeEvent off.
 */
using Common;

public class CodexAddEffectPlayerEntryEvent : GameEvent
{
	public string codexEntryKey;

	public CodexAddEffectPlayerEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
