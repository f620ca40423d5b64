/// <summary>
/// An applied effect with a count of one and its own code, adding no behaviour.
/// </summary>
public class LearningEffect : AppliedEffect
{
	public LearningEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 25)
	{
	}
}
