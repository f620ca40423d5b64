/// <summary>
/// An applied effect with no state of its own beyond its base construction.
/// </summary>
public class RetreatEffect : AppliedEffect
{
	public RetreatEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 83)
	{
	}
}
