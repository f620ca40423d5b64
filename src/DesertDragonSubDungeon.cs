/// <summary>
/// The desert dragon's lair: the dragon curses the player and calls up its plants.
/// </summary>
public class DesertDragonSubDungeon : DungeonBuilderBase
{
	public DesertDragonSubDungeon()
		: base("DesertDragonSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new DesertDragonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(DesertDragon), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
