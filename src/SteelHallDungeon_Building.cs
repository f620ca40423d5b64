/// <summary>
/// The map entry for the steel halls.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class SteelHallDungeon_Building : DungeonBuildingBase
{
	public SteelHallDungeon_Building()
	{
		name				= "SteelHallDungeon_Building";
		layerButtonName		= "SteelHallDungeon";
	}
}
