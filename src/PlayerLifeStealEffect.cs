/// <summary>
/// Health regained per melee hit; EffectCount holds it.
/// </summary>
public class PlayerLifeStealEffect : AppliedEffect
{
	public PlayerLifeStealEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 40)
	{
	}

	public PlayerLifeStealEffect(EffectManager _manager, int _count)
		: base(_manager, _count, 12288 | 40)
	{
	}
}
