/// <summary>
/// The map entry for the vampires' crypt.
/// </summary>
public class VampireCryptDungeon_Building : DungeonBuildingBase
{
	public VampireCryptDungeon_Building()
	{
		name				= "VampireCryptDungeon_Building";
		layerButtonName		= "VampireCryptDungeon";
		dungeonType			= typeof( VampireCryptDungeon );
	}
}
