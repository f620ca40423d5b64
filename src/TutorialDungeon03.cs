/// <summary>
/// Builds the third tutorial dungeon from its name key and fixed base arguments.
/// </summary>
public class TutorialDungeon03 : DungeonBuilderBase
{
	public TutorialDungeon03()
		: base("TutorialDungeon03", 20, 20, 10f, false)
	{
	}
}
