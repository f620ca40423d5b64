/// <summary>
/// The Assassin's silver class challenge.
/// </summary>
public class AssassinQuest_01 : QuestBase
{
	public AssassinQuest_01()
		: base("AssassinQuest_01")
	{
		classList.Add(typeof(ClassAssassin));
		reward = 50;
	}
}
