using Common;

/// <summary>
/// A tile is partly revealed.
/// </summary>
public class PartiallyRevealEvent : GameEvent
{
	public GridLevel grid;
	public int xGridPos;
	public int yGridPos;

	public PartiallyRevealEvent(GridLevel _grid, int _xGridPos, int _yGridPos)
	{
		grid = _grid;
		xGridPos = _xGridPos;
		yGridPos = _yGridPos;
	}
}
