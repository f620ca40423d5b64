/// <summary>
/// The Priest's silver class challenge.
/// </summary>
public class PriestQuest_02 : QuestBase
{
	public PriestQuest_02()
		: base("PriestQuest_02")
	{
		classList.Add(typeof(ClassPriest));
		reward = 50;
	}
}
