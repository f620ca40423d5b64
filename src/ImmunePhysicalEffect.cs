/// <summary>
/// Applied effect with count 1; its id follows ImmuneMagicEffect's.
/// </summary>
public class ImmunePhysicalEffect : AppliedEffect
{
	public ImmunePhysicalEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 23)
	{
	}
}
