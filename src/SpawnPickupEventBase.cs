using Common;

/// <summary>
/// Base of the events that place a pickup on a dungeon level. The position may be changed after
/// creation (glyph placement does), so it is kept as gridX/gridY.
/// </summary>
public class SpawnPickupEventBase : GameEvent
{
	public GridLevel grid;
	public int gridX;
	public int gridY;

	public SpawnPickupEventBase()
	{
	}

	public SpawnPickupEventBase(GridLevel _grid, GridPos _pos)
	{
		grid = _grid;
		gridX = _pos.x;
		gridY = _pos.y;
	}
}
