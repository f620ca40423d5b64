using Common;

/// <summary>
/// Places the dungeon exit where the boss fell.
/// </summary>
public class DungeonBossExitSpawnEvent : SpawnPickupEventBase
{
	public DungeonBossExitSpawnEvent(GridLevel _grid, GridPos _pos) : base(_grid, _pos)
	{
	}
}
