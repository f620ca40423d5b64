/// <summary>
/// The Hitball arena: the fights are at (3,2), the host stands at (1,8).
/// </summary>
public class HitBallSubDungeon : DungeonBuilderBase
{
	public HitBallSubDungeon()
		: base("HitBallSubDungeon", 5, 10, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new HitBallSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(HitBallHost), GameManager.player.Level, _level, new GridPos(1, 8)));
	}
}
