using Common;

/// <summary>
/// The heal glyph is cast.
/// </summary>
public class HealGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public HealGlyph glyph;

	public HealGlyphCastEvent(PlayerObject _player, HealGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
