/// <summary>
/// The bonus damage percentage berserking added.
/// </summary>
public class PlayerBerserkEffect : AppliedEffect
{
	public int bonusDamage;

	/// <summary>
	/// Defaults to 30 bonus percentage points.
	/// </summary>
	public PlayerBerserkEffect(EffectManager _manager)
		: this(_manager, 30)
	{
	}

	public PlayerBerserkEffect(EffectManager _manager, int _bonusDamage)
		: base(_manager, 1, 12288 | 39)
	{
		bonusDamage = _bonusDamage;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		// Stacked sources add up; 30 and 30 give 60.
		bonusDamage += ((PlayerBerserkEffect)_other).bonusDamage;
	}

	public override bool Separate(AppliedEffect _other)
	{
		// The leaving source's share is subtracted first, so 60 minus 30 returns to 30.
		bonusDamage -= ((PlayerBerserkEffect)_other).bonusDamage;
		return base.Separate(_other);
	}
}
