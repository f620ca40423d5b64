/// <summary>
/// The map entry for the halflings' dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class HalflingDungeon_Building : DungeonBuildingBase
{
	public HalflingDungeon_Building()
	{
		name				= "HalflingDungeon_Building";
		layerButtonName		= "HalflingDungeon";
	}
}
