/// <summary>
/// Not stored for replay; the player picks the dungeon for the next run. advanceState moves the
/// kingdom on to the next choice once it is set.
/// </summary>
public class SetDungeonEvent : GameEvent
{
	public DungeonBuilderBase dungeon;
	public string dungeonName;
	public bool advanceState;

	public SetDungeonEvent(DungeonBuilderBase _dungeon, string _dungeonName, bool _advanceState)
	{
		dungeon = _dungeon;
		dungeonName = _dungeonName;
		advanceState = _advanceState;
		storeEvent = false;
	}
}
