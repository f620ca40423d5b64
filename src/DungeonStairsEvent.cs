using Common;

/// <summary>
/// The player takes the stairs to the next dungeon level.
/// </summary>
public class DungeonStairsEvent : GameEvent
{
	public DungeonStairsInteraction stairs;

	public DungeonStairsEvent(DungeonStairsInteraction _stairs)
	{
		stairs = _stairs;
	}
}
