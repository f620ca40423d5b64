/// <summary>
/// An applied effect that starts at one stack, with a fixed sprite.
/// </summary>
public class AssasinPoisonEffect : AppliedEffect
{
	public AssasinPoisonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 0)
	{
	}
}
