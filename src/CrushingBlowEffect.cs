/// <summary>
/// The next melee hit leaves the enemy at crushVal percent of its health.
/// </summary>
public class CrushingBlowEffect : AppliedEffect
{
	public int crushVal;

	public CrushingBlowEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 10)
	{
		crushVal = 25;
	}
}
