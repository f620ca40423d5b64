/// <summary>
/// The map entry for the shifting dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class ShiftingDungeon_Building : DungeonBuildingBase
{
	public ShiftingDungeon_Building()
	{
		name				= "ShiftingDungeon_Building";
		layerButtonName		= "ShiftingDungeon";
	}
}
