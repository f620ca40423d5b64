/// <summary>
/// Not stored for replay; moves the grid selector to the grid position.
/// </summary>
public class UISetGridSelectorEvent : GameEvent
{
	public GridPos gridPos;

	public UISetGridSelectorEvent(GridPos _gridPos)
	{
		gridPos = _gridPos;
		storeEvent = false;
	}
}
