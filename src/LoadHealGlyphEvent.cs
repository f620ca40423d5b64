using Common;

/// <summary>
/// The player readies the heal glyph.
/// </summary>
public class LoadHealGlyphEvent : GameEvent
{
	public PlayerObject player;
	public HealGlyph glyph;

	public LoadHealGlyphEvent(PlayerObject _player, HealGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
