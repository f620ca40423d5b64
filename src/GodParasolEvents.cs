using UnityEngine;

/// <summary>
/// Base for every boon event. Each construction queues a RecordGodBoonEvent, so building a boon
/// event that is never used still records the boon.
/// </summary>
public class GodBoonEvent : GameEvent
{
    public int pietyCost;
    public GodBase god;
    public string boonName;

    public GodBoonEvent(int _pietyCost, GodBase _god, string _boonName)
    {
        pietyCost = _pietyCost;
        god = _god;
        boonName = _boonName;
        // Queued in the constructor, so the record event is added before the boon event itself can
        // be queued.
        EventManager.AddEvent(new RecordGodBoonEvent(pietyCost, god, boonName));
    }

    /// <summary>
    /// The text says first boon for every subclass; only pietyCost varies in the output.
    /// </summary>
    public override string ToString()
    {
        return base.ToString() + " get the first boon for " + pietyCost  +  " piety";
    }
}

/// <summary>
/// Grants boon 1, Bolstering.
/// </summary>
public class BoonBolsteringEvent : GodBoonEvent
{
    /// <summary>
    /// Like every boon subclass, this only passes its arguments to the base constructor.
    /// </summary>
    public BoonBolsteringEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 2, Chaos.
/// </summary>
public class BoonChaosEvent : GodBoonEvent
{
    public BoonChaosEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 3, Health Boost.
/// </summary>
public class BoonHealthBoostEvent : GodBoonEvent
{
    public BoonHealthBoostEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 4, Last Chance.
/// </summary>
public class BoonLastChanceEvent : GodBoonEvent
{
    public BoonLastChanceEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 5, Madness.
/// </summary>
public class BoonMadnessEvent : GodBoonEvent
{
    public BoonMadnessEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 6, Mana Boost.
/// </summary>
public class BoonManaBoostEvent : GodBoonEvent
{
    public BoonManaBoostEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 7, Petition.
/// </summary>
public class BoonPetitionEvent : GodBoonEvent
{
    public BoonPetitionEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 8, Polymorph.
/// </summary>
public class BoonPolymorphEvent : GodBoonEvent
{
    public BoonPolymorphEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 9, Retaliation.
/// </summary>
public class BoonRetaliationEvent : GodBoonEvent
{
    public BoonRetaliationEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}

/// <summary>
/// Log that a boon was taken with associated information
/// </summary>
public class LogBoonTakenEvent : GameEvent
{
    /// <summary>
    /// Unlike the boon events this queues nothing, so logging a taken boon does not record it
    /// again.
    /// </summary>
    public BoonInfo boonInfo;

    public LogBoonTakenEvent(BoonInfo _boonInfo)
    {
        boonInfo = _boonInfo;
        // Marked as not stored, unlike the conversion and worship events.
        storeEvent = false;
    }
}
