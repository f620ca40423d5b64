/// <summary>
/// The map entry for the rock garden.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class RockGardenDungeon_Building : DungeonBuildingBase
{
	public RockGardenDungeon_Building()
	{
		name				= "RockGardenDungeon_Building";
		layerButtonName		= "RockGardenDungeon";
	}
}
