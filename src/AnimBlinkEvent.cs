/// <summary>
/// Not stored for replay; plays the blink animation at the grid position.
/// </summary>
public class AnimBlinkEvent : GameEvent
{
	public GridPos pos;

	public AnimBlinkEvent(GridPos _pos)
	{
		pos = _pos;
		storeEvent = false;
	}
}
