/// <summary>
/// The Thief's gold class challenge.
/// </summary>
public class ThiefQuest_03 : QuestBase
{
	public ThiefQuest_03()
		: base("ThiefQuest_03")
	{
		classList.Add(typeof(ClassThief));
		reward = 100;
	}
}
