/// <summary>
/// The goat god's shrine at (2,2): touching it brings the goats around it.
/// </summary>
public class GoatGodSubDungeon : DungeonBuilderBase
{
	public GoatGodSubDungeon()
		: base("GoatGodSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new GoatGodHandler());
		new QuestTrigger(typeof(GoatGodEvent), 5120).PlaceInGrid(_level, 2, 2);
	}
}
