/// <summary>
/// An applied effect with a count of one and its own code, holding no data.
/// </summary>
public class MagicDamageEffect : AppliedEffect
{
	public MagicDamageEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 26)
	{
	}
}
