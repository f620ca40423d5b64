using Common;

/// <summary>
/// The player readies the poison glyph.
/// </summary>
public class LoadPoisonGlyphEvent : GameEvent
{
	public PlayerObject player;
	public PoisonGlyph glyph;

	public LoadPoisonGlyphEvent(PlayerObject _player, PoisonGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
