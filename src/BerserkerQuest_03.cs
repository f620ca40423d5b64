/// <summary>
/// The Berserker's gold class challenge.
/// </summary>
public class BerserkerQuest_03 : QuestBase
{
	public BerserkerQuest_03()
		: base("BerserkerQuest_03")
	{
		classList.Add(typeof(ClassBerserker));
		reward = 100;
	}
}
