/// <summary>
/// An applied effect that passes its manager and fixed constants to the base constructor.
/// </summary>
public class StoneSkinEffect : AppliedEffect
{
	public StoneSkinEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 52)
	{
	}
}
