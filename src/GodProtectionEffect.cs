/// <summary>
/// While the player has it, piety losses are not shown in the god's message list.
/// </summary>
public class GodProtectionEffect : AppliedEffect
{
	public GodProtectionEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 76)
	{
	}
}
