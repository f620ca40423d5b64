/// <summary>
/// Applied effect on the given manager; all other base arguments are fixed here.
/// </summary>
public class ChemistHealthModeEffect : AppliedEffect
{
	public ChemistHealthModeEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 5)
	{
	}
}
