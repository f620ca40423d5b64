/*
 * Describes an enemy to spawn: its Type, level, parent GridLevel, cell and an optional drop item
 * that defaults to null. storeEvent stays true, and ToString reads enemyType.Name, so the Type
 * must be non-null.
 */
using System;

public class EnemySpawnEvent : GameEvent
{
	public Type enemyType;
	public int level;
	public int gridX;
	public int gridY;
	public InventoryItem dropItem;
    public GridLevel parentLevel;

	public EnemySpawnEvent(Type _type, int _level, GridLevel _parentLevel, GridPos _gridPos, InventoryItem _dropItem = null)
	{
		enemyType = _type;
		level = _level;
		// The position is split into two ints here, so a GridPos of (3,5) gives gridX 3 and gridY
		// 5.
		gridX = _gridPos.x;
		gridY = _gridPos.y;
		dropItem = _dropItem;
        parentLevel = _parentLevel;
	}

	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemyType.Name + "' of level " + level + " spawns";
	}
}
