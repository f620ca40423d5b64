/// <summary>
/// Event recording a wall destroyed at a grid position on a given level. The two-argument
/// constructor leaves glyphKnock false; the three-argument one takes it from the caller.
/// </summary>
public class WallRemoveEvent : GameEvent
{
	public GridPos pos;

	public GridLevel grid;

	public bool glyphKnock;

	public WallRemoveEvent(GridLevel _grid, GridPos _pos)
	{
		grid = _grid;
		pos = _pos;
		glyphKnock = false;
	}

	public WallRemoveEvent(GridLevel _grid, GridPos _pos, bool _glyphKnock)
	{
		grid = _grid;
		pos = _pos;
		glyphKnock = _glyphKnock;
	}

	public override string ToString()
	{
		return base.ToString() + " Wall destroyed at (" + pos.x + ", " + pos.y + ")";
	}
}
