/// <summary>
/// Applied effect with no members; its manager and fixed values go to AppliedEffect.
/// </summary>
public class NoExperienceEffect : AppliedEffect
{
	public NoExperienceEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 32)
	{
	}
}
