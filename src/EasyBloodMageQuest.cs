/// <summary>
/// The BloodMage's bronze class challenge.
/// </summary>
public class EasyBloodMageQuest : QuestBase
{
	public EasyBloodMageQuest()
		: base("EasyBloodMageQuest")
	{
		classList.Add(typeof(ClassBloodMage));
		reward = 25;
	}
}
