/*
 * Records a building Type and a slot Type, each wrapped in a new TypeWrapper. Each field has a
 * get/set property over the same storage.
 */
using System;
using Common;
using UnityEngine;

public class SlotPurchaseEvent : GameEvent
{
    public TypeWrapper buildingType;
    public TypeWrapper slotType;

	/// <summary>
	/// Leaves both wrappers null and storeEvent true; only the Type overload clears storeEvent.
	/// </summary>
	public SlotPurchaseEvent()
	{
	}

    public SlotPurchaseEvent(Type _buildingType, Type _slotType)
	{
        buildingType = new TypeWrapper(_buildingType);
        slotType = new TypeWrapper(_slotType);
		storeEvent = false;
	}


	#region Properties 

	public TypeWrapper BuildingType
	{
		get
		{
		    return this.buildingType;
		}
		set
		{
		    this.buildingType = value;
		}
	}

    public TypeWrapper SlotType
    {
        get
        {
            return this.slotType;
        }
        set
        {
            this.slotType = value;
        }
    }

	#endregion
}
