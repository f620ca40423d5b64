/// <summary>
/// Shown in a boon's effect list: The boon turns walls into physical damage.
/// </summary>
public class StoneFistBoonEffect : AppliedEffect
{
	public StoneFistBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 71)
	{
	}
}
