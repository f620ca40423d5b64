/// <summary>
/// The Monk's silver class challenge.
/// </summary>
public class MonkQuest_02 : QuestBase
{
	public MonkQuest_02()
		: base("MonkQuest_02")
	{
		classList.Add(typeof(ClassMonk));
		reward = 50;
	}
}
