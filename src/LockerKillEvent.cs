/*
 * Wraps an item Type in a TypeWrapper and exposes it through KillItemType, a property over the
 * same field.
 */
using System;
using Common;
using UnityEngine;

public class LockerKillEvent : GameEvent
{
    public TypeWrapper killItemType;

    /// <summary>
    /// Unlike the Type overload, this constructor keeps storeEvent true and killItemType null.
    /// </summary>
    public LockerKillEvent()
    {
    }

    public LockerKillEvent(Type _killItemType)
    {
        killItemType = new TypeWrapper(_killItemType);
        storeEvent = false;
    }

	#region Properties 

	public TypeWrapper KillItemType
	{
		get
		{
		    return this.killItemType;
		}
		set
		{
		    this.killItemType = value;
		}
	}

	#endregion
}
