/// <summary>
/// Unlocks the vampire race-class.
/// </summary>
public class VampireClassQuest : QuestBase
{
	public VampireClassQuest()
		: base("VampireClassQuest")
	{
		reward = 100;
	}
}
