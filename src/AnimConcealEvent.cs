/// <summary>
/// Not stored for replay; plays the conceal animation at the grid position after the delay.
/// </summary>
public class AnimConcealEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimConcealEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
