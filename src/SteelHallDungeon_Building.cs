/// <summary>
/// The map entry for the steel halls.
/// </summary>
public class SteelHallDungeon_Building : DungeonBuildingBase
{
	public SteelHallDungeon_Building()
	{
		name				= "SteelHallDungeon_Building";
		layerButtonName		= "SteelHallDungeon";
		dungeonType			= typeof( SteelHallDungeon );
	}
}
