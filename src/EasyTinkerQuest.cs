/// <summary>
/// The Tinker's bronze class challenge.
/// </summary>
public class EasyTinkerQuest : QuestBase
{
	public EasyTinkerQuest()
		: base("EasyTinkerQuest")
	{
		classList.Add(typeof(ClassTinker));
		reward = 25;
	}
}
