/// <summary>
/// The map entry for the live-fire tutorial dungeon.
/// </summary>
public class TutorialDungeonLiveFire_Building : DungeonBuildingBase
{
	public TutorialDungeonLiveFire_Building()
	{
		name				= "TutorialDungeonLiveFire_Building";
		layerButtonName		= "TutorialDungeonLiveFire";
		dungeonType			= typeof( TutorialDungeonLiveFire );
	}
}
