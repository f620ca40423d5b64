/// <summary>
/// The Priest's bronze class challenge.
/// </summary>
public class EasyPriestQuest : QuestBase
{
	public EasyPriestQuest()
		: base("EasyPriestQuest")
	{
		classList.Add(typeof(ClassPriest));
		reward = 25;
	}
}
