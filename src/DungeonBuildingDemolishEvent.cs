/*
 * Names a dungeon building Type and whether to animate it. Both constructors clear storeEvent.
 */
using System;
using Common;

public class DungeonBuildingDemolishEvent : GameEvent
{
	public Type dungeonBuildingType;

	public bool shouldAnimate;

	/// <summary>
	/// The single-argument form sets shouldAnimate to true, so use the two-argument overload to get
	/// false.
	/// </summary>
	public DungeonBuildingDemolishEvent(Type _dungeonBuildingType)
	{
		dungeonBuildingType = _dungeonBuildingType;
		shouldAnimate = true;
		storeEvent = false;
	}

	public DungeonBuildingDemolishEvent(Type _dungeonBuildingType, bool _shouldAnimate)
	{
		dungeonBuildingType = _dungeonBuildingType;
		shouldAnimate = _shouldAnimate;
		storeEvent = false;
	}
}
