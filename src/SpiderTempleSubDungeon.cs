/// <summary>
/// The spider temple: waking its spiders and killing them all pays its treasure.
/// </summary>
public class SpiderTempleSubDungeon : DungeonBuilderBase
{
	public SpiderTempleSubDungeon()
		: base("SpiderTempleSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new SpiderTempleHandler());
		new QuestTrigger(typeof(SpiderTempleEvent), 3085).PlaceInGrid(_level, 2, 2);
	}
}
