/// <summary>
/// Unlocks the gorgon race-class.
/// </summary>
public class GorgonClassQuest : QuestBase
{
	public GorgonClassQuest()
		: base("GorgonClassQuest")
	{
		reward = 100;
	}
}
