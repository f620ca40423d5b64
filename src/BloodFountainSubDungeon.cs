/// <summary>
/// A fountain that takes blood for experience, as often as the player gives it.
/// </summary>
public class BloodFountainSubDungeon : DungeonBuilderBase
{
	public BloodFountainSubDungeon()
		: base("BloodFountainSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new BloodFountainHandler());
		new QuestTrigger(typeof(BloodFountainEvent), 3088).PlaceInGrid(_level, 2, 2);
	}
}
