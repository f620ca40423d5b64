/// <summary>
/// The Transmuter's bronze class challenge.
/// </summary>
public class EasyTransmuterQuest : QuestBase
{
	public EasyTransmuterQuest()
		: base("EasyTransmuterQuest")
	{
		classList.Add(typeof(ClassTransmuter));
		reward = 25;
	}
}
