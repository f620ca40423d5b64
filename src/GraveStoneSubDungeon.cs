/// <summary>
/// A graveyard with two gravestones to read.
/// </summary>
public class GraveStoneSubDungeon : DungeonBuilderBase
{
	public GraveStoneSubDungeon()
		: base("GraveStoneSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		// The handler is registered along with the encounter, so reading either stone placed below
		// shows its epitaph.
		EventManager.AddHandler(new GraveStoneHandler());
		// Both stones use 3084 but raise different read events, which select different epitaph
		// keys.
		new QuestTrigger(typeof(GraveStoneReadEvent01), 3084).PlaceInGrid(_level, 1, 2);
		new QuestTrigger(typeof(GraveStoneReadEvent02), 3084).PlaceInGrid(_level, 3, 2);
	}
}
