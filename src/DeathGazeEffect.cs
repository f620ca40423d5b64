/// <summary>
/// Effect without state; its constructor passes fixed arguments to AppliedEffect.
/// </summary>
public class DeathGazeEffect : AppliedEffect
{
	public DeathGazeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 80)
	{
	}
}
