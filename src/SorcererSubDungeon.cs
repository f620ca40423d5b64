/// <summary>
/// The sorcerer's tower: he sells a fireball glyph.
/// </summary>
public class SorcererSubDungeon : DungeonBuilderBase
{
	public SorcererSubDungeon()
		: base("SorcererSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new SorcererSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(SorcererSpeaker), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
