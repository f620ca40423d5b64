/// <summary>
/// The Monk's bronze class challenge.
/// </summary>
public class EasyMonkQuest : QuestBase
{
	public EasyMonkQuest()
		: base("EasyMonkQuest")
	{
		classList.Add(typeof(ClassMonk));
		reward = 25;
	}
}
