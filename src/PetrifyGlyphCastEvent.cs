using Common;

/// <summary>
/// The petrify glyph is cast on an enemy.
/// </summary>
public class PetrifyGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public PetrifyGlyph glyph;
	public EnemyBase enemy;

	public PetrifyGlyphCastEvent(PlayerObject _player, PetrifyGlyph _glyph, EnemyBase _enemy)
	{
		player = _player;
		glyph = _glyph;
		enemy = _enemy;
	}
}
