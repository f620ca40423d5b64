/// <summary>
/// The map entry for the slime pit.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class SlimePitDungeon_Building : DungeonBuildingBase
{
	public SlimePitDungeon_Building()
	{
		name				= "SlimePitDungeon_Building";
		layerButtonName		= "SlimePitDungeon";
	}
}
