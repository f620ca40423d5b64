/// <summary>
/// The goat glade's first quest; finishing it opens the goat gamble.
/// </summary>
public class TripleQuest01 : QuestBase
{
	public TripleQuest01()
		: base("TripleQuest01")
	{
		reward = 50;
	}
}
