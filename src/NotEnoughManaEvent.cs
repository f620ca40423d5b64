/// <summary>
/// Stored by default; the player has too little mana to cast the glyph.
/// </summary>
public class NotEnoughManaEvent : GameEvent
{
	public PlayerObject player;
	public GlyphItem glyph;

	public NotEnoughManaEvent(PlayerObject _player, GlyphItem _glyph)
	{
		player = _player;
		glyph = _glyph;
	}
}
