/*
 * Names a dungeon building Type and an animate flag. Both constructors turn storeEvent off.
 */
using System;

public class DungeonBuildingSpawnEvent : GameEvent
{
	public Type dungeonBuildingType;

	public bool shouldAnimate;

	/// <summary>
	/// This overload always sets shouldAnimate to true; pass false through the second overload
	/// instead.
	/// </summary>
	public DungeonBuildingSpawnEvent(Type _dungeonBuildingType)
	{
		dungeonBuildingType = _dungeonBuildingType;
		shouldAnimate = true;
		storeEvent = false;
	}

	public DungeonBuildingSpawnEvent(Type _dungeonBuildingType, bool _shouldAnimate)
	{
		dungeonBuildingType = _dungeonBuildingType;
		shouldAnimate = _shouldAnimate;
		storeEvent = false;
	}
}
