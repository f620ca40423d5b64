/// <summary>
/// Event recording that a floor tile was added at a grid position.
/// </summary>
public class FloorAddEvent : GameEvent
{
	public GridPos pos;

	public FloorAddEvent(GridPos _pos)
	{
		pos = _pos;
	}

	public override string ToString()
	{
		return base.ToString() + " floor added at (" + pos.x + ", " + pos.y + ")";
	}
}
