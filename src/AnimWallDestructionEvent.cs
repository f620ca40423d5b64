/// <summary>
/// Not stored for replay; plays the wall destruction animation at the grid position after the
/// delay.
/// </summary>
public class AnimWallDestructionEvent : GameEvent
{
	public GridPos pos;
	public float delay;

	public AnimWallDestructionEvent(GridPos _pos, float _delay)
	{
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
