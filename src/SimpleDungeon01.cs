/// <summary>
/// A 20 by 20 dungeon builder that only passes settings to its base.
/// </summary>
public class SimpleDungeon01 : DungeonBuilderBase
{
	public SimpleDungeon01()
		: base("SimpleDungeon01", 20, 20, 10f, true)
	{
	}
}
