/// <summary>
/// An applied effect that only passes its manager and fixed values to AppliedEffect.
/// </summary>
public class SlowedEffect : AppliedEffect
{
	public SlowedEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 50)
	{
	}
}
