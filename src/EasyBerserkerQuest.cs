/// <summary>
/// The Berserker's bronze class challenge.
/// </summary>
public class EasyBerserkerQuest : QuestBase
{
	public EasyBerserkerQuest()
		: base("EasyBerserkerQuest")
	{
		classList.Add(typeof(ClassBerserker));
		reward = 25;
	}
}
