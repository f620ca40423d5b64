/// <summary>
/// Shown in a boon's effect list: The boon turns walls into max health.
/// </summary>
public class StoneHeartBoonEffect : AppliedEffect
{
	public StoneHeartBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 72)
	{
	}
}
