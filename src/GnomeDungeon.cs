/// <summary>
/// A dungeon builder that gives DungeonBuilderBase its name and fixed settings.
/// </summary>
public class GnomeDungeon : DungeonBuilderBase
{
	public GnomeDungeon()
		: base("GnomeDungeon", 20, 20, 10f, true)
	{
	}
}
