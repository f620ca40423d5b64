/// <summary>
/// The Sorcerer's silver class challenge.
/// </summary>
public class SorcererQuest_02 : QuestBase
{
	public SorcererQuest_02()
		: base("SorcererQuest_02")
	{
		classList.Add(typeof(ClassSorcerer));
		reward = 50;
	}
}
