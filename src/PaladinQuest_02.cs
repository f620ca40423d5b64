/// <summary>
/// The Paladin's silver class challenge.
/// </summary>
public class PaladinQuest_02 : QuestBase
{
	public PaladinQuest_02()
		: base("PaladinQuest_02")
	{
		classList.Add(typeof(ClassPaladin));
		reward = 50;
	}
}
