/// <summary>
/// The map entry for the spawning cave.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class SpawnCaveDungeon_Building : DungeonBuildingBase
{
	public SpawnCaveDungeon_Building()
	{
		name				= "SpawnCaveDungeon_Building";
		layerButtonName		= "SpawnCaveDungeon";
	}
}
