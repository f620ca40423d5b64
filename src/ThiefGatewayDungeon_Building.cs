/// <summary>
/// The map entry for the thieves' gateway dungeon.
/// </summary>
public class ThiefGatewayDungeon_Building : DungeonBuildingBase
{
	public ThiefGatewayDungeon_Building()
	{
		name				= "ThiefGatewayDungeon_Building";
		layerButtonName		= "ThiefGatewayDungeon";
		dungeonType			= typeof( ThiefGatewayDungeon );
	}
}
