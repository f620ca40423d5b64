/// <summary>
/// Not stored for replay; plays the corrosion animation at the grid position after the delay.
/// </summary>
public class AnimCorrosionEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimCorrosionEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
