using Common;

/// <summary>
/// The knock-back glyph is cast on an enemy.
/// </summary>
public class KnockBackGlyphCastEvent : GameEvent
{
	public PlayerObject player;
	public KnockBackGlyph glyph;
	public EnemyBase enemy;
	public AttackInfoObject attackInfo;

	public KnockBackGlyphCastEvent(PlayerObject _player, KnockBackGlyph _glyph, EnemyBase _enemy, AttackInfoObject _attackInfo)
	{
		player = _player;
		glyph = _glyph;
		enemy = _enemy;
		attackInfo = _attackInfo;
	}
}
