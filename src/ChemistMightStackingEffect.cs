/// <summary>
/// Applied effect on the given manager, with fixed base arguments; ClassTransmuter adds it as a
/// trait.
/// </summary>
public class ChemistMightStackingEffect : AppliedEffect
{
	public ChemistMightStackingEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 7)
	{
	}
}
