/// <summary>
/// The map entry for the thieves' gateway dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class ThiefGatewayDungeon_Building : DungeonBuildingBase
{
	public ThiefGatewayDungeon_Building()
	{
		name				= "ThiefGatewayDungeon_Building";
		layerButtonName		= "ThiefGatewayDungeon";
	}
}
