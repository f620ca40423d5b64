/// <summary>
/// No state of its own; the constructor only calls AppliedEffect with constants.
/// </summary>
public class CursedEffect : AppliedEffect
{
	public CursedEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 12)
	{
	}
}
