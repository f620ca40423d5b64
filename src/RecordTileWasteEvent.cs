using Common;

/// <summary>
/// Reports how many tiles were explored in the dungeon.
/// </summary>
public class RecordTileWasteEvent : GameEvent
{
	public int wasteNum;

	public RecordTileWasteEvent(int _wasteNum)
	{
		wasteNum = _wasteNum;
	}
}
