/// <summary>
/// A yin-yang that locks the player's health and mana in balance.
/// </summary>
public class YingYangSubDungeon : DungeonBuilderBase
{
	public YingYangSubDungeon()
		: base("YingYangSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new YingYangHandler());
		new QuestTrigger(typeof(YingYangLockInEvent), 3087).PlaceInGrid(_level, 2, 2);
	}
}
