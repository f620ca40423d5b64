/// <summary>
/// The map entry for the gnomes' dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class GnomeDungeon_Building : DungeonBuildingBase
{
	public GnomeDungeon_Building()
	{
		name				= "GnomeDungeon_Building";
		layerButtonName		= "GnomeDungeon";
	}
}
