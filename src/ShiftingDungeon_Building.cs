/// <summary>
/// The map entry for the shifting dungeon.
/// </summary>
public class ShiftingDungeon_Building : DungeonBuildingBase
{
	public ShiftingDungeon_Building()
	{
		name				= "ShiftingDungeon_Building";
		layerButtonName		= "ShiftingDungeon";
		dungeonType			= typeof( ShiftingDungeon );
	}
}
