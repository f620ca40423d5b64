/*
 * Grid input events for a click, double-click, long click and right-click, each carrying the
 * clicked grid position. All but the long click set storeEvent to false. Only the plain click
 * records whether it is a spoof.
 */
using UnityEngine;

public class GridClickEvent : GameEvent
{
    public GridPos mousePos;
    public bool isSpoof;

    /// <summary>
    /// The one-argument form marks the click as real, with isSpoof false.
    /// </summary>
    public GridClickEvent(GridPos _mousePos)
    {
        mousePos = _mousePos;
        isSpoof = false;
        storeEvent = false;
    }
    public GridClickEvent(GridPos _mousePos, bool _isSpoof)
    {
        mousePos = _mousePos;
        isSpoof = _isSpoof;
        storeEvent = false;
    }

    public override string ToString()
    {
        return base.ToString() + " Clicked at x: " + mousePos.x + " y: " + mousePos.y;
    }
}

public class GridDoubleClickEvent : GameEvent
{
    public GridPos mousePos;

    public GridDoubleClickEvent(GridPos _mousePos)
    {
        mousePos = _mousePos;
        storeEvent = false;
    }

    public override string ToString()
    {
        return base.ToString() + " Double-clicked at x: " + mousePos.x + " y: " + mousePos.y;
    }
}

public class GridLongClickEvent : GameEvent
{
    /// <summary>
    /// Unlike the other three, the field is named clickPos rather than mousePos, and there is no
    /// ToString override.
    /// </summary>
    public GridPos clickPos;

    public GridLongClickEvent(GridPos _clickPos)
    {
        clickPos = _clickPos;
    }
}

public class GridRightClickEvent : GameEvent
{
    public GridPos mousePos;
    public GridRightClickEvent(GridPos _mousePos)
    {
        mousePos = _mousePos;
        storeEvent = false;
    }

    public override string ToString()
    {
        return base.ToString() + " Right Clicked at x: " + mousePos.x + " y: " + mousePos.y;
    }
}
