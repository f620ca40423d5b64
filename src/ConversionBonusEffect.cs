/// <summary>
/// Extra conversion value in percent for the next converted item.
/// </summary>
public class ConversionBonusEffect : AppliedEffect
{
	/// <summary>
	/// Percent added to the value of the next converted item; a stacked effect holds the sum of
	/// every stack's bonus.
	/// </summary>
	public int bonusPercent;

	/// <summary>
	/// Chains to the other constructor with a 50 percent bonus.
	/// </summary>
	public ConversionBonusEffect(EffectManager _manager)
		: this(_manager, 50)
	{
	}

	public ConversionBonusEffect(EffectManager _manager, int _bonusPercent)
		: base(_manager, 1, 12288 | 8)
	{
		bonusPercent = _bonusPercent;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		// Adds the other's percent, so two default bonuses make 100; the cast throws unless _other
		// is a ConversionBonusEffect.
		bonusPercent += ((ConversionBonusEffect)_other).bonusPercent;
	}

	public override bool Separate(AppliedEffect _other)
	{
		// Takes back what Combine added before the base call runs.
		bonusPercent -= ((ConversionBonusEffect)_other).bonusPercent;
		return base.Separate(_other);
	}
}
