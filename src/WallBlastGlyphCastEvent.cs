using Common;

/// <summary>
/// The wall blast glyph is cast on the wall at pos.
/// </summary>
public class WallBlastGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public WallBlastGlyph glyph;
	public GridPos pos;

	public WallBlastGlyphCastEvent(PlayerObject _player, WallBlastGlyph _glyph, GridPos _pos)
	{
		player = _player;
		glyph = _glyph;
		pos = _pos;
	}
}
