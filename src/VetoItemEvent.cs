/*
 * Records an item Type, wrapped in a TypeWrapper, and a veto index. Both have properties over the
 * same storage.
 */
using System;
using Common;

public class VetoItemEvent : GameEvent
{
	public TypeWrapper newItemType;
    public int vetoIndex;

	/// <summary>
	/// Leaves newItemType null, vetoIndex 0 and storeEvent true.
	/// </summary>
	public VetoItemEvent()
	{
	}

	public VetoItemEvent(Type _newItemType, int _vetoIndex)
	{
		newItemType = new TypeWrapper(_newItemType);
        vetoIndex = _vetoIndex;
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

	public int VetoIndexIndex { get { return vetoIndex; } set { vetoIndex = value; } }

	#endregion
}
