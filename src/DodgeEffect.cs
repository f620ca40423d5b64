/// <summary>
/// Dodge chance in percent; EffectCount holds it, so stacked potions add up.
/// </summary>
public class DodgeEffect : AppliedEffect
{
	public DodgeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 16)
	{
	}

	public DodgeEffect(EffectManager _manager, int _count)
		: base(_manager, _count, 12288 | 16)
	{
	}
}
