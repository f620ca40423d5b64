/// <summary>
/// Shown in a boon's effect list: Magic resistance the boon grants, in percent. EffectCount holds the amount.
/// </summary>
public class MagicResistBoonEffect : AppliedEffect
{
	public MagicResistBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 61)
	{
	}

	public MagicResistBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 61)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
