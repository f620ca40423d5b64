/// <summary>
/// Percentage points of an enemy's physical resistance that the player's hits ignore.
/// </summary>
public class PhysicalPierceEffect : AppliedEffect
{
	public int piercePercent;

	public PhysicalPierceEffect(EffectManager _manager)
		: this(_manager, 25)
	{
	}

	public PhysicalPierceEffect(EffectManager _manager, int _piercePercent)
		: base(_manager, 1, 12288 | 37)
	{
		piercePercent = _piercePercent;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		piercePercent += ((PhysicalPierceEffect)_other).piercePercent;
	}

	public override bool Separate(AppliedEffect _other)
	{
		piercePercent -= ((PhysicalPierceEffect)_other).piercePercent;
		return base.Separate(_other);
	}
}
