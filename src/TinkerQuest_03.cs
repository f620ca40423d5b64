/// <summary>
/// The Tinker's gold class challenge.
/// </summary>
public class TinkerQuest_03 : QuestBase
{
	public TinkerQuest_03()
		: base("TinkerQuest_03")
	{
		classList.Add(typeof(ClassTinker));
		reward = 100;
	}
}
