/// <summary>
/// The map entry for the revenants' dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class RevenantDungeon_Building : DungeonBuildingBase
{
	public RevenantDungeon_Building()
	{
		name				= "RevenantDungeon_Building";
		layerButtonName		= "RevenantDungeon";
	}
}
