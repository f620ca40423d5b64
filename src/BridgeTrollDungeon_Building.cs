/// <summary>
/// The map entry for the bridge troll's dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class BridgeTrollDungeon_Building : DungeonBuildingBase
{
	public BridgeTrollDungeon_Building()
	{
		name				= "BridgeTrollDungeon_Building";
		layerButtonName		= "BridgeTrollDungeon";
	}
}
