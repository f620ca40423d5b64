/// <summary>
/// The Rogue's gold class challenge.
/// </summary>
public class RogueQuest_03 : QuestBase
{
	public RogueQuest_03()
		: base("RogueQuest_03")
	{
		classList.Add(typeof(ClassRogue));
		reward = 100;
	}
}
