/// <summary>
/// An applied effect with no data of its own, count one.
/// </summary>
public class PepperSprayEffect : AppliedEffect
{
	public PepperSprayEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 35)
	{
	}
}
