/// <summary>
/// Clear the first tutorial dungeon.
/// </summary>
public class TutorialDungeon01Quest : QuestBase
{
	public TutorialDungeon01Quest()
		: base("TutorialDungeon01Quest")
	{
		dungeon = typeof(TutorialDungeon01);
	}
}
