/*
 * Boon events for one god, each a thin subclass of GodBoonEvent that passes cost, god and boon
 * name through unchanged, plus a toggle that carries a wallScoring flag. The GodBoonEvent
 * constructor itself calls EventManager.AddEvent with a RecordGodBoonEvent. So merely constructing
 * any boon here queues a record event, and this happens before the subclass body runs.
 */
using UnityEngine;

public class BoonHardinessEvent : GodBoonEvent
{
    public BoonHardinessEvent(int _pietyCost, GodBase _god, string _boonName)
         : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonHeroicsEvent : GodBoonEvent
{
    public BoonHeroicsEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonMiningEvent : GodBoonEvent
{
    public BoonMiningEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonStoneFistEvent : GodBoonEvent
{
    public BoonStoneFistEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonStoneFormEvent : GodBoonEvent
{
    public BoonStoneFormEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonStoneHeartEvent : GodBoonEvent
{
    public BoonStoneHeartEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonStoneSkinEvent : GodBoonEvent
{
    public BoonStoneSkinEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonStoneSoupEvent : GodBoonEvent
{
    public BoonStoneSoupEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonWallWipeEvent : GodBoonEvent
{
    public BoonWallWipeEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// This is not a boon: it derives straight from GameEvent, so constructing it queues no record
/// event, and storeEvent keeps its base default.
/// </summary>
public class ToggleDivineWallRemoveEvent : GameEvent
{
    public bool wallScoring;

    public ToggleDivineWallRemoveEvent(bool _wallScoring)
    {
        wallScoring = _wallScoring;
    }
}
