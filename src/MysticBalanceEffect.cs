/// <summary>
/// Applied effect with no members; its manager and fixed values go to AppliedEffect.
/// </summary>
public class MysticBalanceEffect : AppliedEffect
{
	public MysticBalanceEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 31)
	{
	}
}
