/// <summary>
/// The map entry for the warriors' gateway dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class WarriorGatewayDungeon_Building : DungeonBuildingBase
{
	public WarriorGatewayDungeon_Building()
	{
		name				= "WarriorGatewayDungeon_Building";
		layerButtonName		= "WarriorGatewayDungeon";
	}
}
