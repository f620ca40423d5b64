/// <summary>
/// The Assassin's bronze class challenge.
/// </summary>
public class EasyAssassinQuest : QuestBase
{
	public EasyAssassinQuest()
		: base("EasyAssassinQuest")
	{
		classList.Add(typeof(ClassAssassin));
		reward = 25;
	}
}
