/// <summary>
/// Event naming the grid level whose occupy flags are being wiped.
/// </summary>
public class OccupyFlagRemovalEvent : GameEvent
{
	public GridLevel grid;

	public OccupyFlagRemovalEvent(GridLevel _grid)
	{
		grid = _grid;
	}

	public override string ToString()
	{
		return base.ToString() + " Occupy flags wiped from dungeon.";
	}
}
