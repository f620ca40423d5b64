/// <summary>
/// The wizard quests' meeting place: the tinker, the transmuters, the foreman and the bronze vampire speak.
/// </summary>
public class WizardQuestSubDungeon : DungeonBuilderBase
{
	public WizardQuestSubDungeon()
		: base("WizardQuestSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	/// <summary>
	/// Registers the handler for this room's events, then queues one spawn per speaker.
	/// </summary>
	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new WizardQuestHandler());
		// Five speakers stand in one row at y = 4, in cells x = 0 through 4, each spawned at the
		// player's current level rather than a fixed one.
		EventManager.AddEvent(new EnemySpawnEvent(typeof(Tinker), GameManager.player.Level, _level, new GridPos(0, 4)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(Transmuter), GameManager.player.Level, _level, new GridPos(1, 4)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(GoblinForeman), GameManager.player.Level, _level, new GridPos(2, 4)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(BronzeVampire), GameManager.player.Level, _level, new GridPos(3, 4)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(SilverTransmuter), GameManager.player.Level, _level, new GridPos(4, 4)));
	}
}
