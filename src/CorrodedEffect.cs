/// <summary>
/// Stateless effect; its constructor only forwards fixed values to AppliedEffect.
/// </summary>
public class CorrodedEffect : AppliedEffect
{
	public CorrodedEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 9)
	{
	}
}
