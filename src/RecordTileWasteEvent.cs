using Common;

/// <summary>
/// Reports, at a won run's end, how many revealed blocks regenerated health or mana already full.
/// </summary>
public class RecordTileWasteEvent : GameEvent
{
	public int wasteNum;

	public RecordTileWasteEvent(int _wasteNum)
	{
		wasteNum = _wasteNum;
	}
}
