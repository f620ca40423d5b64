/// <summary>
/// The map entry for the revenants' dungeon.
/// </summary>
public class RevenantDungeon_Building : DungeonBuildingBase
{
	public RevenantDungeon_Building()
	{
		name				= "RevenantDungeon_Building";
		layerButtonName		= "RevenantDungeon";
		dungeonType			= typeof( RevenantDungeon );
	}
}
