/// <summary>
/// Dungeon builder under the key "RankedDungeon"; its settings are fixed base-constructor
/// arguments.
/// </summary>
public class RankedDungeon : DungeonBuilderBase
{
	public RankedDungeon()
		: base("RankedDungeon", 20, 20, 10f, true)
	{
	}
}
