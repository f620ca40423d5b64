/// <summary>
/// Adds nothing to AppliedEffect; it only passes fixed constructor values.
/// </summary>
public class BlinkEffect : AppliedEffect
{
	public BlinkEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 82)
	{
	}
}
