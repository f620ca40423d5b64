/// <summary>
/// The map entry for the third tutorial dungeon.
/// </summary>
public class TutorialDungeon03_Building : DungeonBuildingBase
{
	public TutorialDungeon03_Building()
	{
		name				= "TutorialDungeon03_Building";
		layerButtonName		= "TutorialDungeon03";
		dungeonType			= typeof( TutorialDungeon03 );
	}
}
