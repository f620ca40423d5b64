/// <summary>
/// An applied effect that passes its manager and fixed values to AppliedEffect.
/// </summary>
public class GoatKillEffect : AppliedEffect
{
	public GoatKillEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 19)
	{
	}
}
