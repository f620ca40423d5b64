/// <summary>
/// Applied effect that only passes fixed arguments to its base.
/// </summary>
public class SpellPierceEffect : AppliedEffect
{
	public SpellPierceEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 51)
	{
	}
}
