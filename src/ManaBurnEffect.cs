/// <summary>
/// An applied effect that mana potions check for and that the fortitude potion clears.
/// </summary>
public class ManaBurnEffect : AppliedEffect
{
	public ManaBurnEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 28)
	{
	}
}
