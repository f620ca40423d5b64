/// <summary>
/// The swap glyph is cast on an enemy.
/// </summary>
public class SwapGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public SwapGlyph glyph;
	public EnemyBase enemy;

	public SwapGlyphCastEvent(PlayerObject _player, SwapGlyph _glyph, EnemyBase _enemy)
	{
		player = _player;
		glyph = _glyph;
		enemy = _enemy;
	}
}
