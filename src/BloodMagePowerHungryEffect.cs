/// <summary>
/// Adds nothing to AppliedEffect; it only passes fixed constructor values.
/// </summary>
public class BloodMagePowerHungryEffect : AppliedEffect
{
	public BloodMagePowerHungryEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 2)
	{
	}
}
