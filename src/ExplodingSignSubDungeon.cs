/// <summary>
/// A room with a sign that should not be read.
/// </summary>
public class ExplodingSignSubDungeon : DungeonBuilderBase
{
	public ExplodingSignSubDungeon()
		: base("ExplodingSignSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new ExplodingSignHandler());
		new QuestTrigger(typeof(ExplodingSignEvent), 3082).PlaceInGrid(_level, 2, 2);
	}
}
