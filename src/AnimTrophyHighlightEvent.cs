/// <summary>
/// Not stored for replay; highlights the trophy left on the given level and position.
/// </summary>
public class AnimTrophyHighlightEvent : GameEvent
{
	public GridLevel grid;
	public GridPos pos;
	public float delay;

	public AnimTrophyHighlightEvent(GridLevel _grid, GridPos _pos, float _delay)
	{
		grid = _grid;
		pos = _pos;
		delay = _delay;
		storeEvent = false;
	}
}
