using Common;

/// <summary>
/// The player readies the swap glyph.
/// </summary>
public class LoadSwapGlyphEvent : GameEvent
{
	public PlayerObject player;
	public SwapGlyph glyph;

	public LoadSwapGlyphEvent(PlayerObject _player, SwapGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
