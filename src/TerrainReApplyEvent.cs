/// <summary>
/// Event naming the grid level whose tileset is being re-applied.
/// </summary>
public class TerrainReApplyEvent : GameEvent
{
	public GridLevel grid;

	public TerrainReApplyEvent(GridLevel _grid)
	{
		grid = _grid;
	}

	public override string ToString()
	{
		return base.ToString() + " Tileset re-applied to dungeon.";
	}
}
