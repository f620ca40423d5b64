/// <summary>
/// Adds nothing to AppliedEffect; it starts with a count of one.
/// </summary>
public class FirstStrikeEffect : AppliedEffect
{
	public FirstStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 18)
	{
	}
}
