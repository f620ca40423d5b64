/// <summary>
/// The map entry for the bridge troll's dungeon.
/// </summary>
public class BridgeTrollDungeon_Building : DungeonBuildingBase
{
	public BridgeTrollDungeon_Building()
	{
		name				= "BridgeTrollDungeon_Building";
		layerButtonName		= "BridgeTrollDungeon";
		dungeonType			= typeof( BridgeTrollDungeon );
	}
}
