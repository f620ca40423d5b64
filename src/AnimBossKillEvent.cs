/// <summary>
/// Not stored for replay; plays the boss kill animation at the grid position after the delay.
/// </summary>
public class AnimBossKillEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimBossKillEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
