/// <summary>
/// The Sorcerer's gold class challenge.
/// </summary>
public class SorcererQuest_03 : QuestBase
{
	public SorcererQuest_03()
		: base("SorcererQuest_03")
	{
		classList.Add(typeof(ClassSorcerer));
		reward = 100;
	}
}
