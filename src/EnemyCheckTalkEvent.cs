/// <summary>
/// Holds a GridLevel and an x/y cell, stored as given, and keeps storeEvent true.
/// </summary>
public class EnemyCheckTalkEvent : GameEvent
{
    public GridLevel grid;
    public int xGridPos;
    public int yGridPos;

	public EnemyCheckTalkEvent(GridLevel _grid, int _xGridPos, int _yGridPos)
	{
		grid = _grid;
		xGridPos = _xGridPos;
		yGridPos = _yGridPos;
    }
}
