/// <summary>
/// The map entry for the priests' gateway dungeon.
/// </summary>
public class PriestGatewayDungeon_Building : DungeonBuildingBase
{
	public PriestGatewayDungeon_Building()
	{
		name				= "PriestGatewayDungeon_Building";
		layerButtonName		= "PriestGatewayDungeon";
		dungeonType			= typeof( PriestGatewayDungeon );
	}
}
