/// <summary>
/// The map entry for the spawning cave.
/// </summary>
public class SpawnCaveDungeon_Building : DungeonBuildingBase
{
	public SpawnCaveDungeon_Building()
	{
		name				= "SpawnCaveDungeon_Building";
		layerButtonName		= "SpawnCaveDungeon";
		dungeonType			= typeof( SpawnCaveDungeon );
	}
}
