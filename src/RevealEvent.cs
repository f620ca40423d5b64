/// <summary>
/// Stored by default; a tile of the level is revealed. regenEnemy is true when the reveal lets
/// wounded enemies regenerate.
/// </summary>
public class RevealEvent : GameEvent
{
	public GridLevel grid;
	public int xGridPos;
	public int yGridPos;
	public bool regenEnemy;

	public RevealEvent(GridLevel _grid, int _xGridPos, int _yGridPos, bool _regenEnemy)
	{
		grid = _grid;
		xGridPos = _xGridPos;
		yGridPos = _yGridPos;
		regenEnemy = _regenEnemy;
	}

	public override string ToString()
	{
		return base.ToString() + " Revealed x: " + xGridPos + " y: " + yGridPos;
	}
}
