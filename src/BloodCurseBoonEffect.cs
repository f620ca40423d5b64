/// <summary>
/// Shown in a boon's effect list: The boon curses the player and the enemies they strike.
/// </summary>
public class BloodCurseBoonEffect : AppliedEffect
{
	public BloodCurseBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 68)
	{
	}
}
