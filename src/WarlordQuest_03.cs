/// <summary>
/// The Warlord's gold class challenge.
/// </summary>
public class WarlordQuest_03 : QuestBase
{
	public WarlordQuest_03()
		: base("WarlordQuest_03")
	{
		classList.Add(typeof(ClassWarlord));
		reward = 100;
	}
}
