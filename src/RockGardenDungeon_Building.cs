/// <summary>
/// The map entry for the rock garden.
/// </summary>
public class RockGardenDungeon_Building : DungeonBuildingBase
{
	public RockGardenDungeon_Building()
	{
		name				= "RockGardenDungeon_Building";
		layerButtonName		= "RockGardenDungeon";
		dungeonType			= typeof( RockGardenDungeon );
	}
}
