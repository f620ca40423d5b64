/// <summary>
/// The Transmuter's gold class challenge.
/// </summary>
public class TransmuterQuest_03 : QuestBase
{
	public TransmuterQuest_03()
		: base("TransmuterQuest_03")
	{
		classList.Add(typeof(ClassTransmuter));
		reward = 100;
	}
}
