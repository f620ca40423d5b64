/// <summary>
/// The Crusader's bronze class challenge.
/// </summary>
public class EasyCrusaderQuest : QuestBase
{
	public EasyCrusaderQuest()
		: base("EasyCrusaderQuest")
	{
		classList.Add(typeof(ClassCrusader));
		reward = 25;
	}
}
