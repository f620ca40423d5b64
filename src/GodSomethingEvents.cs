using UnityEngine;

/// <summary>
/// Grants Boon Alchemist Pact, 1
/// </summary>
public class BoonAlchemistPactEvent : GodBoonEvent
{
    /// <summary>
    /// Pact boons share the base behaviour; taking one records the boon like any other.
    /// </summary>
    public BoonAlchemistPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Body Pact, 2
/// </summary>
public class BoonBodyPactEvent : GodBoonEvent
{
    public BoonBodyPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Consensus, 3
/// </summary>
public class BoonConsensusEvent : GodBoonEvent
{
    public BoonConsensusEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Experience, 4
/// </summary>
public class BoonExperienceEvent : GodBoonEvent
{
    public BoonExperienceEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Health, 5
/// </summary>
public class BoonHealthEvent : GodBoonEvent
{
    public BoonHealthEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Mana, 6
/// </summary>
public class BoonManaEvent : GodBoonEvent
{
    public BoonManaEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Mind pact, 7
/// </summary>
public class BoonMindPactEvent : GodBoonEvent
{
    public BoonMindPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Scholarpact, 8
/// </summary>
public class BoonScholarPactEvent : GodBoonEvent
{
    public BoonScholarPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Spirit Pact, 9
/// </summary>
public class BoonSpiritPactEvent : GodBoonEvent
{
    public BoonSpiritPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants Boon Warrior Pact, 10
/// </summary>
public class BoonWarriorPactEvent : GodBoonEvent
{
    public BoonWarriorPactEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}

/// <summary>
/// Event that determines whether the player has taken a pact for the corresponding god
/// </summary>
public class PactAcceptEvent : GameEvent
{
    /// <summary>
    /// Carries only the god whose pact is asked about; listeners decide the answer.
    /// </summary>
    public GodBase god;

    public PactAcceptEvent(GodBase _god)
    {
        god = _god;
    }
}

/// <summary>
/// Requests Triggering of taken 'Alchemist Pact'
/// </summary>
public class TriggerAlchemistPactEvent: GameEvent
{
    /// <summary>
    /// Trigger events carry no data; the event type alone selects which pact fires.
    /// </summary>
    public TriggerAlchemistPactEvent()
    {

    }
}
/// <summary>
/// Requests triggering of taken 'Body Pact'
/// </summary>
public class TriggerBodyPactEvent : GameEvent
{
    public TriggerBodyPactEvent()
    {

    }
}
/// <summary>
/// Requests triggering of taken 'Mind Pact'
/// </summary>
public class TriggerMindPactEvent : GameEvent
{
    public TriggerMindPactEvent()
    {

    }
}
/// <summary>
/// Requests triggering of taken 'Scholar Pact'
/// </summary>
public class TriggerScholarPactEvent : GameEvent
{
    public TriggerScholarPactEvent()
    {

    }
}
/// <summary>
/// Requests triggering of taken 'Spirit Pact'
/// </summary>
public class TriggerSpiritPactEvent : GameEvent
{
    public TriggerSpiritPactEvent()
    {

    }
}
/// <summary>
/// Requests triggering of taken 'Warrior Pact'
/// </summary>
public class TriggerWarriorPactEvent : GameEvent
{
    public TriggerWarriorPactEvent()
    {

    }
}
