/*
 * Records an item Type, wrapped in a new TypeWrapper, and a locker index. Each field also has a
 * matching get/set property over the same storage.
 */
using System;
using Common;
using UnityEngine;

public class LockerAddEvent : GameEvent
{
    public TypeWrapper newItemType;
    public int lockerIdex;

    /// <summary>
    /// Leaves newItemType null, the index 0 and storeEvent true; only the two-argument constructor
    /// clears storeEvent.
    /// </summary>
    public LockerAddEvent()
    {
    }

    public LockerAddEvent(Type _newItemType, int _lockerIndex)
    {
        newItemType = new TypeWrapper(_newItemType);
        lockerIdex = _lockerIndex;
        storeEvent = false;
    }

	#region Properties 

	public TypeWrapper NewItemType
	{
		get
		{
		    return this.newItemType;
		}
		set
		{
		    this.newItemType = value;
		}
	}
	
	public int LockerIndex
	{
		get
		{
		    return this.lockerIdex;
		}
		set
		{
		    this.lockerIdex = value;
		}
	}

	#endregion
}
