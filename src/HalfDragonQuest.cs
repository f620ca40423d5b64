/// <summary>
/// Unlocks the half-dragon race-class.
/// </summary>
public class HalfDragonQuest : QuestBase
{
	public HalfDragonQuest()
		: base("HalfDragonQuest")
	{
		reward = 100;
	}
}
