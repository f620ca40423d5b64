/// <summary>
/// Builds the fourth tutorial dungeon from its name key and fixed base arguments.
/// </summary>
public class TutorialDungeon04 : DungeonBuilderBase
{
	public TutorialDungeon04()
		: base("TutorialDungeon04", 20, 20, 10f, false)
	{
	}
}
