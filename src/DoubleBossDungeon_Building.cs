/// <summary>
/// The map entry for a dungeon with two bosses.
/// </summary>
public class DoubleBossDungeon_Building : DungeonBuildingBase
{
	public DoubleBossDungeon_Building()
	{
		name				= "DoubleBossDungeon_Building";
		layerButtonName		= "DoubleBossDungeon";
		dungeonType			= typeof( DoubleBossDungeon );
	}
}
