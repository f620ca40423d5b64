/// <summary>
/// Records the base damage a strength potion added, so it can be shown and taken off again.
/// </summary>
public class ManaStrengthEffect : AppliedEffect
{
	public int strengthAdded;

	public ManaStrengthEffect(EffectManager _manager)
		: this(_manager, 0)
	{
	}

	public ManaStrengthEffect(EffectManager _manager, int _strengthAdded)
		: base(_manager, 1, 12288 | 29)
	{
		strengthAdded = _strengthAdded;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		strengthAdded += ((ManaStrengthEffect)_other).strengthAdded;
	}

	public override bool Separate(AppliedEffect _other)
	{
		strengthAdded -= ((ManaStrengthEffect)_other).strengthAdded;
		return base.Separate(_other);
	}
}
