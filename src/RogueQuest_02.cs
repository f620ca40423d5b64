/// <summary>
/// The Rogue's silver class challenge.
/// </summary>
public class RogueQuest_02 : QuestBase
{
	public RogueQuest_02()
		: base("RogueQuest_02")
	{
		classList.Add(typeof(ClassRogue));
		reward = 50;
	}
}
