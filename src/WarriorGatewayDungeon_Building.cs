/// <summary>
/// The map entry for the warriors' gateway dungeon.
/// </summary>
public class WarriorGatewayDungeon_Building : DungeonBuildingBase
{
	public WarriorGatewayDungeon_Building()
	{
		name				= "WarriorGatewayDungeon_Building";
		layerButtonName		= "WarriorGatewayDungeon";
		dungeonType			= typeof( WarriorGatewayDungeon );
	}
}
