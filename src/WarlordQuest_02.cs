/// <summary>
/// The Warlord's silver class challenge.
/// </summary>
public class WarlordQuest_02 : QuestBase
{
	public WarlordQuest_02()
		: base("WarlordQuest_02")
	{
		classList.Add(typeof(ClassWarlord));
		reward = 50;
	}
}
