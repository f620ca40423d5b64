/// <summary>
/// An AppliedEffect whose constructor fixes every base argument except the manager.
/// </summary>
public class FastRegenEffect : AppliedEffect
{
	public FastRegenEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 17)
	{
	}
}
