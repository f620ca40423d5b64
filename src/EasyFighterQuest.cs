/// <summary>
/// The Fighter's bronze class challenge.
/// </summary>
public class EasyFighterQuest : QuestBase
{
	public EasyFighterQuest()
		: base("EasyFighterQuest")
	{
		classList.Add(typeof(ClassFighter));
		reward = 25;
	}
}
