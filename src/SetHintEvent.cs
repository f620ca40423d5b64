/// <summary>
/// Not stored for replay; selects the kingdom hint to show.
/// </summary>
public class SetHintEvent : GameEvent
{
	public int hintIndex;

	public SetHintEvent(int _hintIndex)
	{
		hintIndex = _hintIndex;
		storeEvent = false;
	}
}
