/// <summary>
/// The map entry for the Ick Swamp.
/// </summary>
public class IckSwampDungeon_Building : DungeonBuildingBase
{
	public IckSwampDungeon_Building()
	{
		name				= "IckSwampDungeon_Building";
		layerButtonName		= "IckSwampDungeon";
		dungeonType			= typeof( IckSwampDungeon );
	}
}
