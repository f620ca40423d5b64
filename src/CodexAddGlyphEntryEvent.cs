/*
 * Stores a codex entry key as passed and sets storeEvent false.
 */
using Common;

public class CodexAddGlyphEntryEvent : GameEvent
{
	public string codexEntryKey;
	
	public CodexAddGlyphEntryEvent(string _codexEntryKey)
	{
		codexEntryKey = _codexEntryKey;
		
		storeEvent = false;
	}
}
