/// <summary>
/// Shown in a boon's effect list: Max health the boon takes away. EffectCount holds the amount.
/// </summary>
public class MaxHPLoseBoonEffect : AppliedEffect
{
	public MaxHPLoseBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 66)
	{
	}

	public MaxHPLoseBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 66)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
