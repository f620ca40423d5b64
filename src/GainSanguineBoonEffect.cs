/// <summary>
/// Shown in a boon's effect list: Sanguine (life steal) the boon adds. EffectCount holds the amount.
/// </summary>
public class GainSanguineBoonEffect : AppliedEffect
{
	public GainSanguineBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 65)
	{
	}

	public GainSanguineBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 65)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
