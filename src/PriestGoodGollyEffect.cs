/// <summary>
/// An applied effect built for the given manager with fixed base-constructor arguments.
/// </summary>
public class PriestGoodGollyEffect : AppliedEffect
{
	public PriestGoodGollyEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 45)
	{
	}
}
