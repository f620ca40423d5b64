using Common;

/// <summary>
/// The player readies the petrify glyph.
/// </summary>
public class LoadPetrifyGlyphEvent : GameEvent
{
	public PlayerObject player;
	public PetrifyGlyph glyph;

	public LoadPetrifyGlyphEvent(PlayerObject _player, PetrifyGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
