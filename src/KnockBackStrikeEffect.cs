/// <summary>
/// An applied effect that adds nothing beyond the values passed to AppliedEffect's constructor.
/// </summary>
public class KnockBackStrikeEffect : AppliedEffect
{
	public KnockBackStrikeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 81)
	{
	}
}
