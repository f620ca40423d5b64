/// <summary>
/// The BloodMage's silver class challenge.
/// </summary>
public class BloodMageQuest_02 : QuestBase
{
	public BloodMageQuest_02()
		: base("BloodMageQuest_02")
	{
		classList.Add(typeof(ClassBloodMage));
		reward = 50;
	}
}
