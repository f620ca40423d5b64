/*
 * Eight boon events for one god, each a constructor-only subclass of GodBoonEvent that passes on
 * piety cost, god and boon name. Construction queues a RecordGodBoonEvent with those values. So
 * code that builds one of these and then discards it still leaves the record behind.
 */
using UnityEngine;

/// <summary>
/// Inherits GodBoonEvent's ToString; e.g. a cost of 30 prints the base text followed by " get the
/// first boon for 30 piety".
/// </summary>
public class BoonDodgingEvent : GodBoonEvent
{
    public BoonDodgingEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonFirstStrikeEvent : GodBoonEvent
{
    public BoonFirstStrikeEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonGoldEvent : GodBoonEvent
{
    public BoonGoldEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonLearningEvent : GodBoonEvent
{
    public BoonLearningEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonPoisonEvent : GodBoonEvent
{
    public BoonPoisonEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonQuickSilverEvent : GodBoonEvent
{
    public BoonQuickSilverEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonReflexEvent : GodBoonEvent
{
    public BoonReflexEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonTributeEvent : GodBoonEvent
{
    public BoonTributeEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
