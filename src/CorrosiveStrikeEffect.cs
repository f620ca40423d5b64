/// <summary>
/// Effect with no fields; the constructor passes fixed arguments to AppliedEffect.
/// </summary>
public class CorrosiveStrikeEffect : AppliedEffect
{
	public CorrosiveStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 79)
	{
	}
}
