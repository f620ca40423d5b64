/// <summary>
/// The map entry for the desert dragon's dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class DesertDragonDungeon_Building : DungeonBuildingBase
{
	public DesertDragonDungeon_Building()
	{
		name				= "DesertDragonDungeon_Building";
		layerButtonName		= "DesertDragonDungeon";
	}
}
