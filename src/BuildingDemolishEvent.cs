using System;

/// <summary>
/// Demolishes every building of the wrapped Type; the event is kept in the kingdom save and
/// replayed on load.
/// </summary>
public class BuildingDemolishEvent : GameEvent
{
	public TypeWrapper buildingType;

	/// <summary>
	/// For loading from the save: leaves storeEvent true and the wrapper null.
	/// </summary>
	public BuildingDemolishEvent()
	{
	}

	public BuildingDemolishEvent(Type _buildingType)
	{
		buildingType = new TypeWrapper(_buildingType);
		storeEvent = false;
	}
}
