/// <summary>
/// A 20 by 20 main dungeon with a level-10 boss, class bonus allowed.
/// </summary>
public class DoubleBossDungeon : DungeonBuilderBase
{
	public DoubleBossDungeon()
		: base("DoubleBossDungeon", 20, 20, 10f, true)
	{
	}
}
