/// <summary>
/// Shown in a boon's effect list: Physical resistance the boon grants, in percent. EffectCount holds the amount.
/// </summary>
public class PhysicalResistBoonEffect : AppliedEffect
{
	public PhysicalResistBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 62)
	{
	}

	public PhysicalResistBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 62)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
