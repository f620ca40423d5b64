/// <summary>
/// Not stored for replay; plays the poison animation at the grid position after the delay.
/// </summary>
public class AnimPoisonEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimPoisonEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
