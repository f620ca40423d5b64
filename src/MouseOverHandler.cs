/// <summary>
/// Hovering a revealed enemy previews the fight with it.
/// </summary>
public class MouseOverHandler : GameEventHandler
{
	public MouseOverHandler() : base(1)
	{
		typeList.Add(typeof(MouseOverGridEvent));
	}

	public virtual void ProcessGameEvent(MouseOverGridEvent _event)
	{
		// outside a dungeon there is no grid to preview on
		if (GameManager.gridManager == null || GameManager.player == null)
		{
			return;
		}
		GridLevel grid = GameManager.gridManager.CurrentGrid;
		if (grid.InBounds(_event.gridPos) && grid.IsRevealed(_event.gridPos.x, _event.gridPos.y) && grid.IsEnemy(_event.gridPos.x, _event.gridPos.y))
		{
			EventManager.AddEvent(new EnemyPredictionEvent(GameManager.player, grid.GetEnemy(_event.gridPos.x, _event.gridPos.y)));
		}
	}
}
