/// <summary>
/// Holds no data; construction forwards the manager and constants to AppliedEffect.
/// </summary>
public class CurseStrikeEffect : AppliedEffect
{
	public CurseStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 11)
	{
	}
}
