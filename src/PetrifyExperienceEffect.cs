/// <summary>
/// An applied effect that carries only its count: one, or as given.
/// </summary>
public class PetrifyExperienceEffect : AppliedEffect
{
	public PetrifyExperienceEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 36)
	{
	}

	public PetrifyExperienceEffect(EffectManager _manager, int _count)
		: base(_manager, _count, 12288 | 36)
	{
	}
}
