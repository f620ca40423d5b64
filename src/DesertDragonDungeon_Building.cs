/// <summary>
/// The map entry for the desert dragon's dungeon.
/// </summary>
public class DesertDragonDungeon_Building : DungeonBuildingBase
{
	public DesertDragonDungeon_Building()
	{
		name				= "DesertDragonDungeon_Building";
		layerButtonName		= "DesertDragonDungeon";
		dungeonType			= typeof( DesertDragonDungeon );
	}
}
