/*
 * Holds a codex entry key, copied without checks, and turns storeEvent off.
 */
using Common;

public class CodexAddGodLikeEntryEvent : GameEvent
{
    public string codexEntryKey;

    public CodexAddGodLikeEntryEvent(string _codexEntryKey)
    {
        codexEntryKey = _codexEntryKey;

        storeEvent = false;
    }
}
