/// <summary>
/// The Transmuter's silver class challenge.
/// </summary>
public class TransmuterQuest_02 : QuestBase
{
	public TransmuterQuest_02()
		: base("TransmuterQuest_02")
	{
		classList.Add(typeof(ClassTransmuter));
		reward = 50;
	}
}
