/// <summary>
/// The map entry for the minotaur's maze.
/// </summary>
public class MinotaurDungeon_Building : DungeonBuildingBase
{
	public MinotaurDungeon_Building()
	{
		name				= "MinotaurDungeon_Building";
		layerButtonName		= "MinotaurDungeon";
		dungeonType			= typeof( MinotaurDungeon );
	}
}
