/// <summary>
/// A walking bomb that leaves gold behind when its fuse is lit.
/// </summary>
public class SplosionSubDungeon : DungeonBuilderBase
{
	public SplosionSubDungeon()
		: base("SplosionSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new SplosionHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(Splosion), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
