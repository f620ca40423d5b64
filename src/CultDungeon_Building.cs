/// <summary>
/// The map entry for the cult's dungeon.
/// </summary>
public class CultDungeon_Building : DungeonBuildingBase
{
	public CultDungeon_Building()
	{
		name				= "CultDungeon_Building";
		layerButtonName		= "CultDungeon";
		dungeonType			= typeof( CultDungeon );
	}
}
