/// <summary>
/// The Crusader's gold class challenge.
/// </summary>
public class CrusaderQuest_03 : QuestBase
{
	public CrusaderQuest_03()
		: base("CrusaderQuest_03")
	{
		classList.Add(typeof(ClassCrusader));
		reward = 100;
	}
}
