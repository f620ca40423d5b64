/// <summary>
/// The click handler of the radial-menu selection mode: a click on a revealed enemy opens the
/// radial menu for it instead of attacking. Every other click works as with the ClickHandler.
/// </summary>
public class SelectionClickHandler : ClickHandler
{
	public SelectionClickHandler() : base()
	{
	}

	public override void ProcessGameEvent(GridClickEvent _event)
	{
		int x = _event.mousePos.x;
		int y = _event.mousePos.y;

		if (!_event.isSpoof
			&& GameManager.gridManager.CurrentGrid.InBounds(x, y)
			&& GameManager.gridManager.CurrentGrid.IsRevealed(x, y)
			&& GameManager.gridManager.CurrentGrid.IsEnemy(x, y))
		{
			// one radial menu at a time, and none on the tile where a cast just failed
			if (!spellJustFailed && !EventManager.HandlerExists<RadialSelectionHandler>())
			{
				EventManager.AddHandler(new RadialSelectionHandler(_event.mousePos, RadialTargetType.Enemy));
			}
			return;
		}
		base.ProcessGameEvent(_event);
	}
}
