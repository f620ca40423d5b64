/// <summary>
/// Dungeon builder that passes fixed arguments to DungeonBuilderBase: its own name, 20, 20, 10f and
/// true.
/// </summary>
public class StartingDungeon02 : DungeonBuilderBase
{
	public StartingDungeon02()
		: base("StartingDungeon02", 20, 20, 10f, true)
	{
	}
}
