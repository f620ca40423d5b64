/// <summary>
/// The wizard's study: he trades a glyph for other goods.
/// </summary>
public class WizardExeSubDungeon : DungeonBuilderBase
{
	public WizardExeSubDungeon()
		: base("WizardExeSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new WizardExeSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(WizardExe), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
