/// <summary>
/// The map entry for the ranked dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class RankedDungeon_Building : DungeonBuildingBase
{
	public RankedDungeon_Building()
	{
		name				= "RankedDungeon_Building";
		layerButtonName		= "RankedDungeon";
	}
}
