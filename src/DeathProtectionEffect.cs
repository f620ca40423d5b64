/// <summary>
/// No fields of its own; the constructor only calls AppliedEffect with constants.
/// </summary>
public class DeathProtectionEffect : AppliedEffect
{
	public DeathProtectionEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 15)
	{
	}
}
