using System;

/// <summary>
/// Not stored for replay; turns the glow of every building of exactly this type on or off.
/// </summary>
public class BuildingSetGlowEvent : GameEvent
{
	public Type buildingType;
	public bool glowOn;

	public BuildingSetGlowEvent(Type _buildingType, bool _glowOn)
	{
		buildingType = _buildingType;
		glowOn = _glowOn;
		storeEvent = false;
	}
}
