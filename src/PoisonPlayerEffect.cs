/// <summary>
/// Applied effect made through its manager with count one and its own code.
/// </summary>
public class PoisonPlayerEffect : AppliedEffect
{
	public PoisonPlayerEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 42)
	{
	}
}
