/// <summary>
/// Applied effect made on the given manager; every other base argument is fixed.
/// </summary>
public class BurningEffect : AppliedEffect
{
	public BurningEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 3)
	{
	}
}
