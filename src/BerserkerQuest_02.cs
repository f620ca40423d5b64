/// <summary>
/// The Berserker's silver class challenge.
/// </summary>
public class BerserkerQuest_02 : QuestBase
{
	public BerserkerQuest_02()
		: base("BerserkerQuest_02")
	{
		classList.Add(typeof(ClassBerserker));
		reward = 50;
	}
}
