using Common;

/// <summary>
/// The player readies the fireball glyph.
/// </summary>
public class LoadFireballGlyphEvent : GameEvent
{
	public PlayerObject player;
	public FireballGlyph glyph;

	public LoadFireballGlyphEvent(PlayerObject _player, FireballGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
