/// <summary>
/// The Tinker's silver class challenge.
/// </summary>
public class TinkerQuest_02 : QuestBase
{
	public TinkerQuest_02()
		: base("TinkerQuest_02")
	{
		classList.Add(typeof(ClassTinker));
		reward = 50;
	}
}
