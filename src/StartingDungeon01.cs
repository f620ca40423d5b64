/// <summary>
/// Dungeon builder that passes fixed arguments to DungeonBuilderBase: its own name, 20, 20, 10f and
/// true.
/// </summary>
public class StartingDungeon01 : DungeonBuilderBase
{
	public StartingDungeon01()
		: base("StartingDungeon01", 20, 20, 10f, true)
	{
	}
}
