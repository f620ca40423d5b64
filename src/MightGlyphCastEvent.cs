using Common;

/// <summary>
/// The might glyph is cast.
/// </summary>
public class MightGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public MightGlyph glyph;

	public MightGlyphCastEvent(PlayerObject _player, MightGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
