/// <summary>
/// Shown in a boon's effect list: The boon turns walls into damage and slows the player.
/// </summary>
public class StoneformDamageBoonEffect : AppliedEffect
{
	public StoneformDamageBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 74)
	{
	}
}
