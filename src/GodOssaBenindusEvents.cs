using UnityEngine;

/// <summary>
/// Grants boon 1, Absolution.
/// </summary>
public class BoonAbsolutionEvent : GodBoonEvent
{
    public BoonAbsolutionEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 2, Cleansing.
/// </summary>
public class BoonCleansingEvent : GodBoonEvent
{
    public BoonCleansingEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 3, Death Protection.
/// </summary>
public class BoonDeathProtectionEvent : GodBoonEvent
{
    public BoonDeathProtectionEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 4, Enlighten.
/// </summary>
public class BoonEnlightenEvent : GodBoonEvent
{
    public BoonEnlightenEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 5, Full Regen.
/// </summary>
public class BoonFullRegenEvent : GodBoonEvent
{
    public BoonFullRegenEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 6, Humility.
/// </summary>
public class BoonHumilityEvent : GodBoonEvent
{
    public BoonHumilityEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {

    }
}
/// <summary>
/// Grants boon 7, Protection.
/// </summary>
public class BoonProtectionEvent : GodBoonEvent
{
    public BoonProtectionEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 8, Sanctify.
/// </summary>
public class BoonSanctifyEvent : GodBoonEvent
{
    public BoonSanctifyEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
