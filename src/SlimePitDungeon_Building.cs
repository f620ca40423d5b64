/// <summary>
/// The map entry for the slime pit.
/// </summary>
public class SlimePitDungeon_Building : DungeonBuildingBase
{
	public SlimePitDungeon_Building()
	{
		name				= "SlimePitDungeon_Building";
		layerButtonName		= "SlimePitDungeon";
		dungeonType			= typeof( SlimePitDungeon );
	}
}
