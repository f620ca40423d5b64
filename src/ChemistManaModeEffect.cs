/// <summary>
/// Applied effect on the given manager; all other base arguments are fixed here.
/// </summary>
public class ChemistManaModeEffect : AppliedEffect
{
	public ChemistManaModeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 6)
	{
	}
}
