/// <summary>
/// Applied effect with no members; its manager and fixed values go to AppliedEffect.
/// </summary>
public class OnceOffFirstStrikeEffect : AppliedEffect
{
	public OnceOffFirstStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 33)
	{
	}
}
