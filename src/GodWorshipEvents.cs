using UnityEngine;

/// <summary>
/// Event where a player chooses to convert to another god.
/// </summary>
public class ConvertGodEvent : GameEvent
{
    /// <summary>
    /// A Type rather than an instance, so listeners choose how to create or find the handler.
    /// </summary>
    public System.Type godHandlerType;
    public GodBase god;
    public int pietyCost; //cost to convert to the god

    public ConvertGodEvent(System.Type _godHandler, GodBase _god, int _pietyCost)
    {
        godHandlerType = _godHandler;
        god = _god;
        pietyCost = _pietyCost;
        // Stored, unlike the display-only ConvertGodMessageEvent below.
        storeEvent = true;
    }

    public override string ToString()
    {
        return base.ToString() + " Decided to worship ";
    }
}

/// <summary>
/// Event where a player chooses to convert to another god, mainly used to display information
/// </summary>
public class ConvertGodMessageEvent : GameEvent
{
    public BaseGodHandler godHandler;
    public int pietyCost; //cost to convert to the god

    public ConvertGodMessageEvent(BaseGodHandler _godHandler, int _pietyCost)
    {
        godHandler = _godHandler;
        pietyCost = _pietyCost;
        // Display only, so it is kept out of stored events.
        storeEvent = false;
    }

    public override string ToString()
    {
        return base.ToString() + " Decided to worship ";
    }
}

/// <summary>
/// Event for when a god initial piety is gifted.
/// </summary>
public class OnWorshipEvent : GameEvent
{
    public OnWorshipEvent()
    {
        // Stored so the initial piety gift is kept with the conversion events.
        storeEvent = true;        
    }

    public override string ToString()
    {
        return "The god gives it's initial piety";
    }
}

/// <summary>
/// Event for when a god is angered.
/// </summary>
public class GodAngerEvent : GameEvent
{
    public PlayerObject player;
    public GodBase god;

    public GodAngerEvent(PlayerObject _player, GodBase _god)
    {
        player = _player;
        god = _god;
    }

    public override string ToString()
    {
        // Throws if god is null.
        return base.ToString() + god.ToString() + " has been angered through general means ";
    }
}

public class GodCanPunishEvent : GameEvent
{
    public GodBase god;

    public GodCanPunishEvent(GodBase _god)
    {
        god = _god;
    }

    public override string ToString()
    {
        // Throws if god is null.
        return base.ToString() + god.ToString() + " can once again dole out punishments ";
    }
}

public class GodMenuShortcutEvent : GameEvent
{
    public PlayerObject player;
    /// <summary>
    /// Never set by the constructor, so it stays null until a listener fills it.
    /// </summary>
    public AltarInteraction altar;
    public GridPos playerStartLocation;
    public bool keyDown; //used to determine if we shortcut away or back from the menu

    public GodMenuShortcutEvent(PlayerObject _player, bool _keyDown)
    {
        player = _player;
        // Reads the player's position now, so _player must not be null and later moves do not
        // change it.
        playerStartLocation = new GridPos(_player.GridPosX, _player.GridPosY);
        keyDown = _keyDown;
    }

    public override string ToString()
    {
        if (keyDown)
        {
            return base.ToString() + " Shortcutting to altar...";
        }
        else
        {
            return base.ToString() + " returning from altar shortcut...";
        }
    }
}
/// <summary>
/// Jehora punishment events carry no data; the type names the punishment.
/// </summary>
public class JehoraCorrodeEvent : GameEvent
{
    public JehoraCorrodeEvent()
    {

    }

    public override string ToString()
    {
        return base.ToString() + " corrode punishment, Jehora";
    }
}
public class JehoraHealthEvent : GameEvent
{
    public JehoraHealthEvent()
    {

    }

    public override string ToString()
    {
        return base.ToString() + " health punishment, Jehora";
    }
}
public class JehoraWeakenEvent : GameEvent
{
    public JehoraWeakenEvent()
    {

    }

    public override string ToString()
    {
        return base.ToString() + " weaken punishment, Jehora";
    }
}

/// <summary>
/// Event for when a player alters their piety total.
/// </summary>
public class PlayerPietyEvent : GameEvent
{
    public PlayerObject player;
    public int currentPiety;
    public int pietyChange;
    public bool isBoonCost;

    public PlayerPietyEvent(PlayerObject _player, int _pietychange)
    {
        player = _player;
        // Piety is read before the change is applied, so currentPiety is the value before
        // pietyChange; e.g. 10 and a change of -3 prints from 10.
        currentPiety = player.Piety;
        pietyChange = _pietychange;
        // A change made without the flag is treated as not being a boon cost.
        isBoonCost = false;
    }

    public PlayerPietyEvent(PlayerObject _player, int _pietychange, bool _isBoonCost)
    {
        player = _player;
        currentPiety = player.Piety;
        pietyChange = _pietychange;
        isBoonCost = _isBoonCost;
    }

    public override string ToString()
    {
        return base.ToString() + " get " + pietyChange + " piety (from " + currentPiety + ")";
    }
}

/// <summary>
/// Event for when the consecration effect is removed.
/// </summary>
public class RemoveConsecrateEvent : GameEvent
{
    public RemoveConsecrateEvent()
    {
    }

    public override string ToString()
    {
        return base.ToString() + " Strike blessing removed.";
    }
}

/// <summary>
/// Event where a new god is chosen to worship and is not currently worshipped. God changes to this one.
/// </summary>
public class WorshipGodEvent : GameEvent
{
    public System.Type godHandlerType;
    public GodBase god;

    public WorshipGodEvent(System.Type _godHandler, GodBase _god)
    {
        godHandlerType = _godHandler;
        god = _god;
        storeEvent = true;
    }

    public override string ToString()
    {
        return base.ToString() + " Decided to worship ";
    }
}
