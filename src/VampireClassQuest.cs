/// <summary>
/// Unlocks the vampire race-class: win the vampires' crypt.
/// </summary>
public class VampireClassQuest : QuestBase
{
	public VampireClassQuest()
		: base("VampireClassQuest")
	{
		dungeon = typeof(VampireCryptDungeon);
		reward = 100;
	}
}
