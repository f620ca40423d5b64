/// <summary>
/// The Sorcerer's bronze class challenge.
/// </summary>
public class EasySorcererQuest : QuestBase
{
	public EasySorcererQuest()
		: base("EasySorcererQuest")
	{
		classList.Add(typeof(ClassSorcerer));
		reward = 25;
	}
}
