/// <summary>
/// The map entry for the first tutorial dungeon.
/// </summary>
public class TutorialDungeon01_Building : DungeonBuildingBase
{
	public TutorialDungeon01_Building()
	{
		name				= "TutorialDungeon01_Building";
		layerButtonName		= "TutorialDungeon01";
		dungeonType			= typeof( TutorialDungeon01 );
	}
}
