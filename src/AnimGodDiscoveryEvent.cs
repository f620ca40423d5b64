/// <summary>
/// Not stored for replay; plays the god discovery animation at the grid position after the delay.
/// </summary>
public class AnimGodDiscoveryEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimGodDiscoveryEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
