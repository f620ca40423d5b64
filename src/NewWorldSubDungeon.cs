/// <summary>
/// The trolls' puzzle: lined up on (6,8), (7,8) and (8,8) in order, they open the floor at (7,5),
/// which the room starts without.
/// </summary>
public class NewWorldSubDungeon : DungeonBuilderBase
{
	public NewWorldSubDungeon()
		: base("NewWorldSubDungeon", 15, 10, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new NewWorldSubDungeonHandler());
		EventManager.AddEvent(new FloorRemoveEvent(new GridPos(7, 5)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(WorldTroll01), GameManager.player.Level, _level, new GridPos(3, 2)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(WorldTroll02), GameManager.player.Level, _level, new GridPos(7, 2)));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(WorldTroll03), GameManager.player.Level, _level, new GridPos(11, 2)));
	}
}
