/// <summary>
/// The pen mage's lair: the dragon gives a knock-back glyph at the first meeting.
/// </summary>
public class PenMageSubDungeon : DungeonBuilderBase
{
	public PenMageSubDungeon()
		: base("PenMageSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new PenMageSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(PenMageDragon), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
