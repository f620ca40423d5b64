/// <summary>
/// The BloodMage's gold class challenge.
/// </summary>
public class BloodMageQuest_03 : QuestBase
{
	public BloodMageQuest_03()
		: base("BloodMageQuest_03")
	{
		classList.Add(typeof(ClassBloodMage));
		reward = 100;
	}
}
