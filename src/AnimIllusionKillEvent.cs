/// <summary>
/// Not stored for replay; plays the illusion kill animation at the grid position after the delay.
/// </summary>
public class AnimIllusionKillEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimIllusionKillEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
