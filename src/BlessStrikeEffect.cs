/// <summary>
/// Adds nothing to AppliedEffect; it only passes fixed constructor values.
/// </summary>
public class BlessStrikeEffect : AppliedEffect
{
	public BlessStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 1)
	{
	}
}
