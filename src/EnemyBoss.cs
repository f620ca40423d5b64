/// <summary>
/// A dungeon boss: a stronger enemy with codex texts, read from the text table under
/// "EnemyBossName_", "EnemyBossDescription_", "EnemyBossLocation_" and "EnemyBossSpeech_" + the kind's key.
/// </summary>
public class EnemyBoss : EnemyBase
{
	public EnemyBoss(int _level, string _nameKey, int _spriteNum, float _healthMultiplier, float _damageMultiplier)
		: base(_level, _nameKey, _spriteNum, _healthMultiplier, _damageMultiplier)
	{
	}

	public override bool IsBoss { get { return true; } }

	public string CodexName
	{
		get { return TextManager.getTextManager().GetText("EnemyBossName_" + nameKey); }
	}

	public string Description
	{
		get { return TextManager.getTextManager().GetText("EnemyBossDescription_" + nameKey); }
	}

	public string Location
	{
		get { return TextManager.getTextManager().GetText("EnemyBossLocation_" + nameKey); }
	}

	public string Speech
	{
		get { return TextManager.getTextManager().GetText("EnemyBossSpeech_" + nameKey); }
	}
}
