/// <summary>
/// The Thief's bronze class challenge.
/// </summary>
public class EasyThiefQuest : QuestBase
{
	public EasyThiefQuest()
		: base("EasyThiefQuest")
	{
		classList.Add(typeof(ClassThief));
		reward = 25;
	}
}
