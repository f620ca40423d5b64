/// <summary>
/// The Assassin's gold class challenge.
/// </summary>
public class AssassinQuest_03 : QuestBase
{
	public AssassinQuest_03()
		: base("AssassinQuest_03")
	{
		classList.Add(typeof(ClassAssassin));
		reward = 100;
	}
}
