using Common;

/// <summary>
/// The fireball glyph is cast on an enemy.
/// </summary>
public class FireballGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public FireballGlyph glyph;
	public EnemyBase enemy;

	public FireballGlyphCastEvent(PlayerObject _player, FireballGlyph _glyph, EnemyBase _enemy)
	{
		player = _player;
		glyph = _glyph;
		enemy = _enemy;
	}
}
