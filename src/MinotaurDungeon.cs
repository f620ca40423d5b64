/// <summary>
/// A dungeon builder that passes its name and fixed values to DungeonBuilderBase.
/// </summary>
public class MinotaurDungeon : DungeonBuilderBase
{
	public MinotaurDungeon()
		: base("MinotaurDungeon", 20, 20, 10f, true)
	{
	}
}
