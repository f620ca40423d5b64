/// <summary>
/// Clear the first tutorial dungeon; winning it starts the city's expansion.
/// </summary>
public class TutorialDungeon01Quest : QuestBase
{
	public TutorialDungeon01Quest()
		: base("TutorialDungeon01Quest")
	{
		dungeon = typeof(TutorialDungeon01);
		completionEvents.Add(new QuestAddEvent(typeof(CityExpansionQuest)));
	}
}
