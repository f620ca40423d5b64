using UnityEngine;

/// <summary>
/// Contains events related to firing items at locations.
/// </summary>
public class FireItemAtGridEvent : GameEvent
{
    public InventoryItem item;
    public GridPos gridPos;

    /// <summary>
    /// storeEvent is left at its default here, unlike FireItemAtEnemyEvent.
    /// </summary>
    public FireItemAtGridEvent(InventoryItem _item, GridPos _gridPos)
    {
        item = _item;
        gridPos = _gridPos;
    }
}
