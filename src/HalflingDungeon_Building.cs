/// <summary>
/// The map entry for the halflings' dungeon.
/// </summary>
public class HalflingDungeon_Building : DungeonBuildingBase
{
	public HalflingDungeon_Building()
	{
		name				= "HalflingDungeon_Building";
		layerButtonName		= "HalflingDungeon";
		dungeonType			= typeof( HalflingDungeon );
	}
}
