/// <summary>
/// The Paladin's gold class challenge.
/// </summary>
public class PaladinQuest_03 : QuestBase
{
	public PaladinQuest_03()
		: base("PaladinQuest_03")
	{
		classList.Add(typeof(ClassPaladin));
		reward = 100;
	}
}
