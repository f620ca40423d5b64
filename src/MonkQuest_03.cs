/// <summary>
/// The Monk's gold class challenge.
/// </summary>
public class MonkQuest_03 : QuestBase
{
	public MonkQuest_03()
		: base("MonkQuest_03")
	{
		classList.Add(typeof(ClassMonk));
		reward = 100;
	}
}
