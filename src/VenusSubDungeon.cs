/// <summary>
/// Venus's garden: she gives one of three gifts; the flowers only talk.
/// </summary>
public class VenusSubDungeon : DungeonBuilderBase
{
	public VenusSubDungeon()
		: base("VenusSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new VenusHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(Venus), GameManager.player.Level, _level, new GridPos(2, 3)));
		new QuestTrigger(typeof(VenusFillerEvent), 3086).PlaceInGrid(_level, 1, 1);
	}
}
