/// <summary>
/// Clear the live-fire tutorial dungeon; winning it starts the city's expansion.
/// </summary>
public class TutorialLiveFireQuest : QuestBase
{
	public TutorialLiveFireQuest()
		: base("TutorialLiveFireQuest")
	{
		dungeon = typeof(TutorialDungeonLiveFire);
		completionEvents.Add(new QuestAddEvent(typeof(CityExpansionQuest)));
	}
}
