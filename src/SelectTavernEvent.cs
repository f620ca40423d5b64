/*
 * Holds the selected BuildingBase as given and sets storeEvent to false.
 */
using Common;
using UnityEngine;

public class SelectTavernEvent : GameEvent
{
    public BuildingBase building;

    public SelectTavernEvent(BuildingBase _building)
    {
        building = _building;
        storeEvent = false;
    }
}
