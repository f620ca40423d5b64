/*
 * A parameterless event carrying no data; storeEvent keeps its base default.
 */
using UnityEngine;

public class HideFootprintsEvent : GameEvent
{

    public HideFootprintsEvent()
    {
    }
}
