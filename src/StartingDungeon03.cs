/// <summary>
/// Dungeon builder that passes fixed arguments to DungeonBuilderBase: its own name, 20, 20, 10f and
/// true.
/// </summary>
public class StartingDungeon03 : DungeonBuilderBase
{
	public StartingDungeon03()
		: base("StartingDungeon03", 20, 20, 10f, true)
	{
	}
}
