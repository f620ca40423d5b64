/// <summary>
/// The map entry for the Ick Swamp.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class IckSwampDungeon_Building : DungeonBuildingBase
{
	public IckSwampDungeon_Building()
	{
		name				= "IckSwampDungeon_Building";
		layerButtonName		= "IckSwampDungeon";
	}
}
