/*
 * Three defiling events: smashing a known altar along with its player, a smash attempt at a grid
 * position, and a wall blast with a wall count. Both altar events pass the caller's badShitHappens
 * flag through unchanged, and none of the three sets storeEvent.
 */
using UnityEngine;

public class AltarSmashEvent : GameEvent
{
    public PlayerObject player;
    public AltarInteraction altar;
    public bool badShitHappens;

    public AltarSmashEvent(PlayerObject _player, AltarInteraction _altar, bool _badShitHappens)
    {
        player = _player;
        altar = _altar;
        badShitHappens = _badShitHappens;
    }

    public override string ToString()
    {
        return base.ToString() + " Altar has been smashed ";
    }
}
public class AltarSmashLocationEvent : GameEvent
{
    public GridLevel grid;
    public GridPos pos;
    public bool badShitHappens;

    public AltarSmashLocationEvent(GridLevel _grid, GridPos _pos, bool _badShitHappens)
    {
        grid = _grid;
        pos = _pos;
        badShitHappens = _badShitHappens;
    }

    public override string ToString()
    {
        // Only the position is printed; the grid and the flag are left out of the text.
        return base.ToString() + " Altar smash attempt at " + pos.ToString();
    }
}
public class BinlorWallBlastEvent : GameEvent
{
    public PlayerObject player;
    public int numWalls;

    public BinlorWallBlastEvent(PlayerObject _player, int _numWalls)
    {
        player = _player;
        numWalls = _numWalls;
    }
}
