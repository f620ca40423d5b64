using System;

/// <summary>
/// Not stored for replay; lets every building of exactly this type be upgraded.
/// </summary>
public class AllowBuildingUpgradeEvent : GameEvent
{
	public Type buildingType;

	public AllowBuildingUpgradeEvent(Type _buildingType)
	{
		buildingType = _buildingType;
		storeEvent = false;
	}
}
