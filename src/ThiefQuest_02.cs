/// <summary>
/// The Thief's silver class challenge.
/// </summary>
public class ThiefQuest_02 : QuestBase
{
	public ThiefQuest_02()
		: base("ThiefQuest_02")
	{
		classList.Add(typeof(ClassThief));
		reward = 50;
	}
}
