/// <summary>
/// A 20 by 20 dungeon builder that only passes settings to its base.
/// </summary>
public class ShiftingDungeon : DungeonBuilderBase
{
	public ShiftingDungeon()
		: base("ShiftingDungeon", 20, 20, 10f, true)
	{
	}
}
