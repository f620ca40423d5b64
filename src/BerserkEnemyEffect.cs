public class BerserkEnemyEffect : AppliedEffect
{
	/// <summary>
	/// Carries no state; all behaviour comes from AppliedEffect.
	/// </summary>
	public BerserkEnemyEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 84)
	{
	}
}
