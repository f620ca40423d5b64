/// <summary>
/// Dungeon builder with the same base settings as IckSwampDungeon.
/// </summary>
public class HalflingDungeon : DungeonBuilderBase
{
	public HalflingDungeon()
		: base("HalflingDungeon", 20, 20, 10f, true)
	{
	}
}
