/// <summary>
/// The Fighter's gold class challenge.
/// </summary>
public class FighterQuest_03 : QuestBase
{
	public FighterQuest_03()
		: base("FighterQuest_03")
	{
		classList.Add(typeof(ClassFighter));
		reward = 100;
	}
}
