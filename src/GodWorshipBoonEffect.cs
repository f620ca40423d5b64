/// <summary>
/// Shown in a worship boon's effect list: what the god likes. The sprite is the god's own
/// worship icon.
/// </summary>
public class GodWorshipBoonEffect : AppliedEffect
{
	public GodWorshipBoonEffect(EffectManager _manager, int _spriteNumber)
		: base(_manager, 1, _spriteNumber)
	{
	}
}
