/// <summary>
/// The Warlord's bronze class challenge.
/// </summary>
public class EasyWarlordQuest : QuestBase
{
	public EasyWarlordQuest()
		: base("EasyWarlordQuest")
	{
		classList.Add(typeof(ClassWarlord));
		reward = 25;
	}
}
