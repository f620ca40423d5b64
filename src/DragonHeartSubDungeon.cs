/// <summary>
/// The dragon's nest: taking the heart brings the dragon to (2,2).
/// </summary>
public class DragonHeartSubDungeon : DungeonBuilderBase
{
	public DragonHeartSubDungeon()
		: base("DragonHeartSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new DragonHeartHandler());
		EventManager.AddEvent(new ItemSpawnEvent(_level, new GridPos(2, 4), new DragonHeartItem()));
	}
}
