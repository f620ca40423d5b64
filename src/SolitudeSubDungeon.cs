/// <summary>
/// Saint Solitude's retreat: she sells a reveal glyph.
/// </summary>
public class SolitudeSubDungeon : DungeonBuilderBase
{
	public SolitudeSubDungeon()
		: base("SolitudeSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new SolitudeSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(SaintSolitude), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
