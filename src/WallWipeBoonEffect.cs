/// <summary>
/// Shown in a boon's effect list: Revealed walls the boon removes. EffectCount holds the amount.
/// </summary>
public class WallWipeBoonEffect : AppliedEffect
{
	public WallWipeBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 63)
	{
	}

	public WallWipeBoonEffect(EffectManager _manager, int _amount)
		: base(_manager, _amount, 12288 | 63)
	{
	}

	public override string CodexShortDescription
	{
		get { return string.Format(base.CodexShortDescription, effectCount); }
	}
}
