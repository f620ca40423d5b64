/*
 * Six boon events for one god, each passing its cost, god and name straight to GodBoonEvent. Since
 * none adds data, the type alone tells them apart.
 */
using UnityEngine;

/// <summary>
/// As with every boon here, construction queues a RecordGodBoonEvent holding the same three values
/// before this empty body runs.
/// </summary>
public class BoonClearanceEvent : GodBoonEvent
{
    public BoonClearanceEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonEarthPowerEvent : GodBoonEvent
{
    public BoonEarthPowerEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonEntangleEvent : GodBoonEvent
{
    public BoonEntangleEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonGreenbloodEvent : GodBoonEvent
{
    public BoonGreenbloodEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonPlantationEvent : GodBoonEvent
{
    public BoonPlantationEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
public class BoonVineFormEvent : GodBoonEvent
{
    public BoonVineFormEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
