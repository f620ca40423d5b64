/// <summary>
/// The map entry for the berserkers' dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class BerserkerDungeon_Building : DungeonBuildingBase
{
	public BerserkerDungeon_Building()
	{
		name				= "BerserkerDungeon_Building";
		layerButtonName		= "BerserkerDungeon";
	}
}
