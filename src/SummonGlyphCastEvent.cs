using Common;

/// <summary>
/// The summon glyph is cast.
/// </summary>
public class SummonGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public SummonGlyph glyph;

	public SummonGlyphCastEvent(PlayerObject _player, SummonGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
