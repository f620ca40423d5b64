/// <summary>
/// Clear the live-fire tutorial dungeon.
/// </summary>
public class TutorialLiveFireQuest : QuestBase
{
	public TutorialLiveFireQuest()
		: base("TutorialLiveFireQuest")
	{
		dungeon = typeof(TutorialDungeonLiveFire);
	}
}
