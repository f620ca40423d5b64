using Common;

/// <summary>
/// The player readies the knock-back glyph.
/// </summary>
public class LoadKnockBackGlyphEvent : GameEvent
{
	public PlayerObject player;
	public KnockBackGlyph glyph;

	public LoadKnockBackGlyphEvent(PlayerObject _player, KnockBackGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
