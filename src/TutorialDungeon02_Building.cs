/// <summary>
/// The map entry for the second tutorial dungeon.
/// </summary>
public class TutorialDungeon02_Building : DungeonBuildingBase
{
	public TutorialDungeon02_Building()
	{
		name				= "TutorialDungeon02_Building";
		layerButtonName		= "TutorialDungeon02";
		dungeonType			= typeof( TutorialDungeon02 );
	}
}
