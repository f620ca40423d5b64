/// <summary>
/// Each strike adds EffectCount poison stacks to the enemy hit.
/// </summary>
public class PoisonStackStrikeEffect : AppliedEffect
{
	public PoisonStackStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 44)
	{
	}

	public PoisonStackStrikeEffect(EffectManager _manager, int _count)
		: base(_manager, _count, 12288 | 44)
	{
	}
}
