/// <summary>
/// The map entry for the berserkers' dungeon.
/// </summary>
public class BerserkerDungeon_Building : DungeonBuildingBase
{
	public BerserkerDungeon_Building()
	{
		name				= "BerserkerDungeon_Building";
		layerButtonName		= "BerserkerDungeon";
		dungeonType			= typeof( BerserkerDungeon );
	}
}
