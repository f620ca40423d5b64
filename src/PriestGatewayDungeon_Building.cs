/// <summary>
/// The map entry for the priests' gateway dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class PriestGatewayDungeon_Building : DungeonBuildingBase
{
	public PriestGatewayDungeon_Building()
	{
		name				= "PriestGatewayDungeon_Building";
		layerButtonName		= "PriestGatewayDungeon";
	}
}
