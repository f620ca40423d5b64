/// <summary>
/// Event recording that a floor tile was destroyed at a grid position.
/// </summary>
public class FloorRemoveEvent : GameEvent
{
	public GridPos pos;

	public FloorRemoveEvent(GridPos _pos)
	{
		pos = _pos;
	}

	public override string ToString()
	{
		return base.ToString() + " floor destroyed at (" + pos.x + ", " + pos.y + ")";
	}
}
