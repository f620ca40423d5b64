/// <summary>
/// The map entry for a dungeon with two bosses.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class DoubleBossDungeon_Building : DungeonBuildingBase
{
	public DoubleBossDungeon_Building()
	{
		name				= "DoubleBossDungeon_Building";
		layerButtonName		= "DoubleBossDungeon";
	}
}
