/*
 * A parameterless request to close the selected panel, with storeEvent set to false.
 */
using UnityEngine;

public class CloseSelectedPanelEvent : GameEvent
{
    public CloseSelectedPanelEvent()
    {
        storeEvent = false;
    }
}
