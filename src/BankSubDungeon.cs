/// <summary>
/// The bank: its keeper pays interest on the player's gold once.
/// </summary>
public class BankSubDungeon : DungeonBuilderBase
{
	public BankSubDungeon()
		: base("BankSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new BankSubDungeonHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(Banker), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
