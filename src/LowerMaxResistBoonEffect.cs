/// <summary>
/// Shown in a boon's effect list: The boon lowers the player's maximum resistance.
/// </summary>
public class LowerMaxResistBoonEffect : AppliedEffect
{
	public LowerMaxResistBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 70)
	{
	}
}
