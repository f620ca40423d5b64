/*
 * Carries a run seed and a fromKingdom flag, both copied as given, and clears storeEvent.
 */
using Common;
using UnityEngine;

public class DailyRunEvent : GameEvent
{
    public int seed;
    public bool fromKingdom;

    public DailyRunEvent(int _seed, bool _fromKingdom)
    {
        fromKingdom = _fromKingdom;
        seed = _seed;
        storeEvent = false;
    }
}
