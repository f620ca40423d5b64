/*
 * Sums physical resistance from every combined source and keeps a copy capped at the owner's
 * maximum, recomputed each time a source is combined in or separated out.
 */
using UnityEngine;

/// <summary>
/// Physical resistance. resistancePercentage is the sum of every source; totalResistance is
/// that sum capped at the owner's maximum resistance.
/// </summary>
public class PhysicalResistEffect : AppliedEffect
{
	public int resistancePercentage;
	public float totalResistance;
	protected int maxResistance;

	public PhysicalResistEffect(EffectManager _manager)
		: this(_manager, 0f, 100)
	{
	}

	public PhysicalResistEffect(EffectManager _manager, float _resistance, int _maxResistance)
		: base(_manager, 1, 12288 | 38)
	{
		// The cast drops any fraction, so 25.9 becomes 25.
		resistancePercentage = (int)_resistance;
		maxResistance = _maxResistance;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		resistancePercentage += ((PhysicalResistEffect)_other).resistancePercentage;
		// The incoming source's cap replaces this one; sums of 25 and 60 under a cap of 75 give a
		// total of 75.
		maxResistance = ((PhysicalResistEffect)_other).maxResistance;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
	}

	public override bool Separate(AppliedEffect _other)
	{
		resistancePercentage -= ((PhysicalResistEffect)_other).resistancePercentage;
		totalResistance = Mathf.Min(resistancePercentage, maxResistance);
		base.Separate(_other);
		// The effect counts as finished only when the summed resistance reaches zero or below.
		return resistancePercentage <= 0;
	}
}
