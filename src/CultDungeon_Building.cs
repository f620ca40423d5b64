/// <summary>
/// The map entry for the cult's dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class CultDungeon_Building : DungeonBuildingBase
{
	public CultDungeon_Building()
	{
		name				= "CultDungeon_Building";
		layerButtonName		= "CultDungeon";
	}
}
