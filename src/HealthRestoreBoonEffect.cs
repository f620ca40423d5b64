/// <summary>
/// Shown in a boon's effect list: Health the boon restores, in percent of max health. EffectCount holds the amount.
/// </summary>
public class HealthRestoreBoonEffect : AppliedEffect
{
	public HealthRestoreBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 67)
	{
	}

	public HealthRestoreBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 67)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
