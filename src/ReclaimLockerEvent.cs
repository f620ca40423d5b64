/*
 * Records an item Type, wrapped in a TypeWrapper, and an integer cost. Each field has a get/set
 * property backed by the same storage.
 */
using System;
using Common;
using UnityEngine;

public class ReclaimLockerEvent : GameEvent
{
	public TypeWrapper newItemType;
	public int cost;

	/// <summary>
	/// Leaves newItemType null, cost 0 and storeEvent true; only the two-argument constructor
	/// clears storeEvent.
	/// </summary>
	public ReclaimLockerEvent()
	{
	}

	public ReclaimLockerEvent(Type _newItemType, int _cost)
	{
		newItemType = new TypeWrapper(_newItemType);
		cost = _cost;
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

    public int Cost
    {
        get
        {
            return this.cost;
        }
        set
        {
            this.cost = value;
        }
    }

	#endregion
}
