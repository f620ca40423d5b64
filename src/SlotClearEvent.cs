/*
 * Records a building Type and a slot Type, each wrapped in a new TypeWrapper, plus an integer
 * cost. Every field has a get/set property over the same storage.
 */
using System;
using Common;

public class SlotClearEvent : GameEvent
{
	public TypeWrapper buildingType;
    public TypeWrapper slotType;
	public int cost;

	/// <summary>
	/// Leaves both wrappers null, cost at 0 and storeEvent at true; set values afterwards through
	/// the properties.
	/// </summary>
	public SlotClearEvent()
	{
	}

    /// <summary>
    /// Takes the building Type before the slot Type. Cost is stored without any sign or range
    /// check, and storeEvent is cleared.
    /// </summary>
    public SlotClearEvent(Type _buildingType, Type _slotType, int _cost)
	{
        buildingType = new TypeWrapper(_buildingType);
        slotType = new TypeWrapper(_slotType);
		cost = _cost;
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
