/// <summary>
/// An applied effect that only passes its manager and fixed values to AppliedEffect.
/// </summary>
public class SlowStrikeEffect : AppliedEffect
{
	public SlowStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 49)
	{
	}
}
