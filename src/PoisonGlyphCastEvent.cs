using Common;

/// <summary>
/// The poison glyph is cast on an enemy.
/// </summary>
public class PoisonGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public PoisonGlyph glyph;
	public EnemyBase enemy;

	public PoisonGlyphCastEvent(PlayerObject _player, PoisonGlyph _glyph, EnemyBase _enemy)
	{
		player = _player;
		glyph = _glyph;
		enemy = _enemy;
	}
}
