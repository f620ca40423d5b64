using UnityEngine;

/// <summary>
/// Grants boon 10, Faith
/// </summary>
public class BoonFaithEvent : GodBoonEvent
{
    /// <summary>
    /// Numbering continues from the Parasol boons, starting at 10 here.
    /// </summary>
    public BoonFaithEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 11, Flames.
/// </summary>
public class BoonFlamesEvent : GodBoonEvent
{
    public BoonFlamesEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 12, Glyph Magnet
/// </summary>
public class BoonGlyphMagnetEvent : GodBoonEvent
{
    public BoonGlyphMagnetEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 13, Magic
/// </summary>
public class BoonMagicEvent : GodBoonEvent
{
    public BoonMagicEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 14, Mana Leak
/// </summary>
public class BoonManaLeakEvent : GodBoonEvent
{
    public BoonManaLeakEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 15, Refreshment
/// </summary>
public class BoonRefreshmentEvent : GodBoonEvent
{
    public BoonRefreshmentEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
/// <summary>
/// Grants boon 16, Weakening
/// </summary>
public class BoonWeakeningEvent : GodBoonEvent
{
    public BoonWeakeningEvent(int _pietyCost, GodBase _god, string _boonName)
        : base(_pietyCost, _god, _boonName)
    {
    }
}
