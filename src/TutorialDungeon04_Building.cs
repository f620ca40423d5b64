/// <summary>
/// The map entry for the fourth tutorial dungeon.
/// </summary>
public class TutorialDungeon04_Building : DungeonBuildingBase
{
	public TutorialDungeon04_Building()
	{
		name				= "TutorialDungeon04_Building";
		layerButtonName		= "TutorialDungeon04";
		dungeonType			= typeof( TutorialDungeon04 );
	}
}
