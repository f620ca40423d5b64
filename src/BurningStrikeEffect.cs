/// <summary>
/// Applied effect on the given manager, with fixed base arguments; ClassHalfDragon adds it as a
/// trait.
/// </summary>
public class BurningStrikeEffect : AppliedEffect
{
	public BurningStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 4)
	{
	}
}
