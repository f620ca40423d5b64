/*
 * Holds RecordGodBoonEvent, the plain record that GodBoonEvent's constructor queues for every
 * boon, plus ten boon events for one god. Each boon subclass passes cost, god and name to that
 * base, so building one yields two events. The first is the record, queued through
 * EventManager.AddEvent during base construction; the second is the boon itself.
 */
using UnityEngine;
/// <summary>
/// Derives from GameEvent rather than GodBoonEvent, so constructing it queues nothing further.
/// Deriving it from GodBoonEvent would make each record queue another record, recursing without
/// end.
/// </summary>
public class RecordGodBoonEvent : GameEvent
{
    public int pietyCost;
    public GodBase god;
    public string boonName;
    public RecordGodBoonEvent(int _pietyCost, GodBase _god, string _boonName)
    {
        // Copies the three values as given; storeEvent is left at its base default.
        pietyCost = _pietyCost;
        god = _god;
        boonName = _boonName;
    }
}
public class BoonCommandEvent : GodBoonEvent
{
    public BoonCommandEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonFuryEvent : GodBoonEvent
{
    public BoonFuryEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonMageshieldEvent : GodBoonEvent
{
    public BoonMageshieldEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonPenetrationEvent : GodBoonEvent
{
    public BoonPenetrationEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonRageEvent : GodBoonEvent
{
    public BoonRageEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTaurogArmourEvent : GodBoonEvent
{
    public BoonTaurogArmourEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTaurogBladeEvent : GodBoonEvent
{
    public BoonTaurogBladeEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTaurogBootsEvent : GodBoonEvent
{
    public BoonTaurogBootsEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTaurogHelmetEvent : GodBoonEvent
{
    public BoonTaurogHelmetEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTaurogShieldEvent : GodBoonEvent
{
    public BoonTaurogShieldEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
