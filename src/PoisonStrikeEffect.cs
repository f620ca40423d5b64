/// <summary>
/// Applied effect created on its manager with count one and a fixed code.
/// </summary>
public class PoisonStrikeEffect : AppliedEffect
{
	public PoisonStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 77)
	{
	}
}
