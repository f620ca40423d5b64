/// <summary>
/// An applied effect with no state of its own beyond its base construction.
/// </summary>
public class ReviveEffect : AppliedEffect
{
	public ReviveEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 47)
	{
	}
}
