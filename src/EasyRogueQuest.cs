/// <summary>
/// The Rogue's bronze class challenge.
/// </summary>
public class EasyRogueQuest : QuestBase
{
	public EasyRogueQuest()
		: base("EasyRogueQuest")
	{
		classList.Add(typeof(ClassRogue));
		reward = 25;
	}
}
