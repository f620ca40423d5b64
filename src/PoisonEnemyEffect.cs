/// <summary>
/// Applied effect built on its manager with count one and a fixed code.
/// </summary>
public class PoisonEnemyEffect : AppliedEffect
{
	public PoisonEnemyEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 41)
	{
	}
}
