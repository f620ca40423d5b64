/*
 * Defines two game events, each carrying the affected player and appending a fixed description to
 * the base event text when printed.
 */
using UnityEngine;
using Assets.Scripts;

public class GodPunishmentEvent : GameEvent
{
    public PlayerObject player;

    public GodPunishmentEvent(PlayerObject _player)
    {
        player = _player;
    }
    
    public override string ToString()
    {
        // The fixed text is appended after whatever GameEvent's own ToString returns.
        return base.ToString() + " Piety has dropped below zero ";
    }

}

public class PlayerExcommunicateEvent : GameEvent
{
    public PlayerObject player;
    public PlayerExcommunicateEvent(PlayerObject _player)
    {
        player = _player;
    }
    
    public override string ToString()
    {
        return base.ToString() + " excommunicated (can no longer gain piety)";
    }

}
