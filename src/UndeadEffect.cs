/// <summary>
/// Applied effect that Vampire and VampireBoss add as a trait; it passes fixed base arguments.
/// </summary>
public class UndeadEffect : AppliedEffect
{
	public UndeadEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 53)
	{
	}
}
