/// <summary>
/// Builds the second tutorial dungeon from its name key and fixed base arguments.
/// </summary>
public class TutorialDungeon02 : DungeonBuilderBase
{
	public TutorialDungeon02()
		: base("TutorialDungeon02", 20, 20, 10f, false)
	{
	}
}
