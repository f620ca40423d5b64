/// <summary>
/// Fraction of health max drawn per mana the blood mage's potion gives.
/// </summary>
public class SanguineEffect : AppliedEffect
{
	public float rate;

	public SanguineEffect(EffectManager _manager)
		: this(_manager, 0.02f)
	{
	}

	public SanguineEffect(EffectManager _manager, float _rate)
		: base(_manager, 1, 12288 | 48)
	{
		rate = _rate;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		rate += ((SanguineEffect)_other).rate;
	}

	public override bool Separate(AppliedEffect _other)
	{
		rate -= ((SanguineEffect)_other).rate;
		return base.Separate(_other);
	}
}
