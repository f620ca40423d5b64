/// <summary>
/// Applied effect with count 1; its id follows ImmunePhysicalEffect's.
/// </summary>
public class ImmunePoisonEffect_once : AppliedEffect
{
	public ImmunePoisonEffect_once(EffectManager _manager)
		: base(_manager, 1, 12288 | 24)
	{
	}
}
