/// <summary>
/// Stored by default; moves the player to the grid position. The constructor notes where the
/// player stands, so a move to the same tile can be told from a real step.
/// </summary>
public class MoveEvent : GameEvent
{
	public int xGridPos;
	public int yGridPos;
	public int sourceXGridPos;
	public int sourceYGridPos;
	public bool teleport;

	public MoveEvent(int _xGridPos, int _yGridPos, bool _teleport)
	{
		xGridPos = _xGridPos;
		yGridPos = _yGridPos;
		sourceXGridPos = GameManager.player.GridPosX;
		sourceYGridPos = GameManager.player.GridPosY;
		teleport = _teleport;
	}

	public override string ToString()
	{
		return base.ToString() + " Move from x: " + sourceXGridPos + " y: " + sourceYGridPos + " to x: " + xGridPos + " y: " + yGridPos;
	}
}
