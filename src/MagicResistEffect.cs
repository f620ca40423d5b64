/*
 * Stacks resistance from several sources. Combine adds each source's percentage and takes on its
 * maximum, Separate subtracts the percentage, and both recompute the capped total.
 */
using UnityEngine;

/// <summary>
/// Magic resistance. resistancePercentage is the sum of every source; totalResistance is
/// that sum capped at the owner's maximum resistance.
/// </summary>
public class MagicResistEffect : AppliedEffect
{
	public int resistancePercentage;
	public float totalResistance;
	protected int maxResistance;

	public MagicResistEffect(EffectManager _manager)
		: this(_manager, 0f, 100)
	{
	}

	public MagicResistEffect(EffectManager _manager, float _resistance, int _maxResistance)
		: base(_manager, 1, 12288 | 27)
	{
		// The float is cut to an int, so 12.7 becomes 12.
		resistancePercentage = (int)_resistance;
		maxResistance = _maxResistance;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		resistancePercentage += ((MagicResistEffect)_other).resistancePercentage;
		// The cap follows the last source combined, not the lowest: 25 with max 100, then 25 with
		// max 60, gives 50, capped at 50.
		maxResistance = ((MagicResistEffect)_other).maxResistance;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
	}

	public override bool Separate(AppliedEffect _other)
	{
		resistancePercentage -= ((MagicResistEffect)_other).resistancePercentage;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
		base.Separate(_other);
		// Reports the effect as ended once the sum is zero or less. For example, 50 minus 25
		// leaves 25 and returns false.
		return resistancePercentage <= 0;
	}
}
