/// <summary>
/// The Fighter's silver class challenge.
/// </summary>
public class FighterQuest_02 : QuestBase
{
	public FighterQuest_02()
		: base("FighterQuest_02")
	{
		classList.Add(typeof(ClassFighter));
		reward = 50;
	}
}
