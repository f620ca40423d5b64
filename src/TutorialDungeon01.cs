/// <summary>
/// Builds the first tutorial dungeon from its name key and fixed base arguments.
/// </summary>
public class TutorialDungeon01 : DungeonBuilderBase
{
	public TutorialDungeon01()
		: base("TutorialDungeon01", 20, 20, 10f, false)
	{
	}
}
