/// <summary>
/// Shown in a boon's effect list: Base damage the boon adds. EffectCount holds the amount.
/// </summary>
public class GainDamageBoonEffect : AppliedEffect
{
	public GainDamageBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 64)
	{
	}

	public GainDamageBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 64)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
