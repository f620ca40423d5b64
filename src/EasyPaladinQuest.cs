/// <summary>
/// The Paladin's bronze class challenge.
/// </summary>
public class EasyPaladinQuest : QuestBase
{
	public EasyPaladinQuest()
		: base("EasyPaladinQuest")
	{
		classList.Add(typeof(ClassPaladin));
		reward = 25;
	}
}
