/// <summary>
/// Field-free effect; construction forwards the manager and constants to AppliedEffect.
/// </summary>
public class DamageToManaEffect : AppliedEffect
{
	public DamageToManaEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 14)
	{
	}
}
