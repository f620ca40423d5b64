/// <summary>
/// The map entry for the gnomes' dungeon.
/// </summary>
public class GnomeDungeon_Building : DungeonBuildingBase
{
	public GnomeDungeon_Building()
	{
		name				= "GnomeDungeon_Building";
		layerButtonName		= "GnomeDungeon";
		dungeonType			= typeof( GnomeDungeon );
	}
}
