/// <summary>
/// The monster shop: its sign sells a monster, which appears at (2,1).
/// </summary>
public class MonsterShopSubDungeon : DungeonBuilderBase
{
	public MonsterShopSubDungeon()
		: base("MonsterShopSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new MonsterShopSubDungeonHandler());
		new QuestTrigger(typeof(MonsterShopSubDungeonEvent), 3078).PlaceInGrid(_level, 2, 3);
	}
}
