using Common;

/// <summary>
/// The player readies the wall blast glyph.
/// </summary>
public class LoadWallBlastGlyphEvent : GameEvent
{
	public PlayerObject player;
	public WallBlastGlyph glyph;

	public LoadWallBlastGlyphEvent(PlayerObject _player, WallBlastGlyph _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
