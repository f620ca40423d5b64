/// <summary>
/// Stateless effect; the constructor only hands fixed values to AppliedEffect.
/// </summary>
public class DamageReductionEffect : AppliedEffect
{
	public DamageReductionEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 13)
	{
	}
}
