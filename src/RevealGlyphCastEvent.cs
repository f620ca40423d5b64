using Common;

/// <summary>
/// The reveal glyph is cast.
/// </summary>
public class RevealGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public RevealGlyph glyph;

	public RevealGlyphCastEvent(PlayerObject _player, RevealGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
