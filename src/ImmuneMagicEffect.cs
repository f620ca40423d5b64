/// <summary>
/// Applied effect with count 1; its id follows ImmuneCorrosionEffect's.
/// </summary>
public class ImmuneMagicEffect : AppliedEffect
{
	public ImmuneMagicEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 22)
	{
	}
}
