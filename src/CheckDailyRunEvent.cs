/*
 * Carries two flags, doRunImmediately and fromKingdom, copied exactly as given, and clears
 * storeEvent from its default of true.
 */
using Common;
using UnityEngine;

public class CheckDailyRunEvent : GameEvent
{
    public bool doRunImmediately;
    public bool fromKingdom;

    public CheckDailyRunEvent(bool _doRunImmediately, bool _fromKingdom)
    {
        fromKingdom = _fromKingdom;
        doRunImmediately = _doRunImmediately;
        storeEvent = false;
    }
}
