using System;

/// <summary>
/// Spawns the building named by its wrapped Type; the event is kept in the kingdom save and
/// replayed on load.
/// </summary>
public class BuildingSpawnEvent : GameEvent
{
	public TypeWrapper buildingType;

	/// <summary>
	/// For loading from the save: leaves storeEvent true and the wrapper null.
	/// </summary>
	public BuildingSpawnEvent()
	{
	}

	public BuildingSpawnEvent(Type _buildingType)
	{
		buildingType = new TypeWrapper(_buildingType);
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

	#endregion
}
