/// <summary>
/// Shown in a boon's effect list: The boon turns walls into physical resistance.
/// </summary>
public class StoneSkinBoonEffect : AppliedEffect
{
	public StoneSkinBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 73)
	{
	}
}
