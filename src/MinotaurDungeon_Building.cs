/// <summary>
/// The map entry for the minotaur's maze.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class MinotaurDungeon_Building : DungeonBuildingBase
{
	public MinotaurDungeon_Building()
	{
		name				= "MinotaurDungeon_Building";
		layerButtonName		= "MinotaurDungeon";
	}
}
