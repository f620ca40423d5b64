/// <summary>
/// The Crusader's silver class challenge.
/// </summary>
public class CrusaderQuest_02 : QuestBase
{
	public CrusaderQuest_02()
		: base("CrusaderQuest_02")
	{
		classList.Add(typeof(ClassCrusader));
		reward = 50;
	}
}
