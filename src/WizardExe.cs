/// <summary>
/// 
/// </summary>
public class WizardExe : EnemyBase
{
	public WizardExe(int _level)
		: base(_level, "WizardExe", 8192 | 23, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		// The pacifist effect is given a single WizardExeEvent tied to this wizard.
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new WizardExeEvent(this) }));
	}
}
