/// <summary>
/// Not stored for replay; plays the glyph reveal animation at the grid position.
/// </summary>
public class AnimRevealGlyphEvent : GameEvent
{
	public GridPos pos;

	public AnimRevealGlyphEvent(GridPos _pos)
	{
		pos = _pos;
		storeEvent = false;
	}
}
