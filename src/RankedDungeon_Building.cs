/// <summary>
/// The map entry for the ranked dungeon.
/// </summary>
public class RankedDungeon_Building : DungeonBuildingBase
{
	public RankedDungeon_Building()
	{
		name				= "RankedDungeon_Building";
		layerButtonName		= "RankedDungeon";
		dungeonType			= typeof( RankedDungeon );
	}
}
