/// <summary>
/// The Hitball arena: the fights are at (3,2), the host stands at (1,8). The arena lies open, so
/// the host can walk the player to each fight and back.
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
		for (int i = 0; i < xBlocks; i++)
			for (int j = 0; j < yBlocks; j++)
				MoveHandler.Reveal(_level, i, j, false);
		EventManager.AddEvent(new EnemySpawnEvent(typeof(HitBallHost), GameManager.player.Level, _level, new GridPos(1, 8)));
	}
}
