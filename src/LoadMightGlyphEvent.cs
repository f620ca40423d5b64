using Common;

/// <summary>
/// The player readies the might glyph.
/// </summary>
public class LoadMightGlyphEvent : GameEvent
{
	public PlayerObject player;
	public MightGlyph glyph;

	public LoadMightGlyphEvent(PlayerObject _player, MightGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
