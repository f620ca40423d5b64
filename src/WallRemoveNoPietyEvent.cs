/// <summary>
/// Event recording a wall destroyed at a grid position on a level, shaped like WallRemoveEvent
/// without glyphKnock.
/// </summary>
public class WallRemoveNoPietyEvent : GameEvent
{
	public GridPos pos;

	public GridLevel grid;

	public WallRemoveNoPietyEvent(GridLevel _grid, GridPos _pos)
	{
		grid = _grid;
		pos = _pos;
	}

	public override string ToString()
	{
		return base.ToString() + " Wall destroyed at (" + pos.x + ", " + pos.y + ")";
	}
}
