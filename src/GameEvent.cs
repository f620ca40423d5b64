/*
 * Base class for every event shown here; it holds the flags all subclasses inherit. storeEvent
 * starts true and simulated starts false.
 */
using System;

public class GameEvent
{   
    /// <summary>
    /// Subclasses that never assign it keep true.
    /// </summary>
    public bool storeEvent;
    public bool simulated;
    public bool ignore;
    public Guid sceneGuid;

    public GameEvent()
    {
        storeEvent = true;
        simulated = false;
    }

    public override string ToString()
    {
        return base.ToString();
    }
}
