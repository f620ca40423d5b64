/// <summary>
/// Not stored for replay; plays the fireball animation at the grid position after the delay.
/// </summary>
public class AnimFireballEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimFireballEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
