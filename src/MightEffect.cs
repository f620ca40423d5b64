/// <summary>
/// Records the base and bonus damage a might cast added, so they can be shown and taken off again.
/// </summary>
public class MightEffect : AppliedEffect
{
	public int baseDamageIncrease;
	public int bonusDamageIncrease;

	public MightEffect(EffectManager _manager)
		: this(_manager, 0, 0)
	{
	}

	public MightEffect(EffectManager _manager, int _baseDamageIncrease, int _bonusDamageIncrease)
		: base(_manager, 1, 12288 | 30)
	{
		baseDamageIncrease = _baseDamageIncrease;
		bonusDamageIncrease = _bonusDamageIncrease;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		baseDamageIncrease += ((MightEffect)_other).baseDamageIncrease;
		bonusDamageIncrease += ((MightEffect)_other).bonusDamageIncrease;
	}
}
