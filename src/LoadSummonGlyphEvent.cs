using Common;

/// <summary>
/// The player readies the summon glyph.
/// </summary>
public class LoadSummonGlyphEvent : GameEvent
{
	public PlayerObject player;
	public SummonGlyph glyph;

	public LoadSummonGlyphEvent(PlayerObject _player, SummonGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
