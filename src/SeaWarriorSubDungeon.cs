/// <summary>
/// The Sea Warrior's hall: the boss waits at (7,7) and speaks when first seen.
/// </summary>
public class SeaWarriorSubDungeon : DungeonBuilderBase
{
	public SeaWarriorSubDungeon()
		: base("SeaWarriorSubDungeon", 10, 10, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new SeaWarriorSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(SeaWarrior), GameManager.player.Level, _level, new GridPos(7, 7)));
	}
}
