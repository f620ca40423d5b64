/// <summary>
/// The Priest's gold class challenge.
/// </summary>
public class PriestQuest_03 : QuestBase
{
	public PriestQuest_03()
		: base("PriestQuest_03")
	{
		classList.Add(typeof(ClassPriest));
		reward = 100;
	}
}
