/*
 * Seven boon events for one god, each passing piety cost, god and boon name to GodBoonEvent
 * without adding fields. All seven carry identical data, so only the subclass type tells one boon
 * from another. Creating any of them also queues a RecordGodBoonEvent through the base
 * constructor.
 */
using UnityEngine;

/// <summary>
/// There is no ToString override, so it logs with GodBoonEvent's text, which states the piety cost.
/// </summary>
public class BoonBloodCurseEvent : GodBoonEvent
{
    public BoonBloodCurseEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodFuryEvent : GodBoonEvent
{
    public BoonBloodFuryEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodHungerEvent : GodBoonEvent
{
    public BoonBloodHungerEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodPowerEvent : GodBoonEvent
{
    public BoonBloodPowerEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodShieldEvent : GodBoonEvent
{
    public BoonBloodShieldEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodSwellEvent : GodBoonEvent
{
    public BoonBloodSwellEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonBloodTitheEvent : GodBoonEvent
{
    public BoonBloodTitheEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
