/// <summary>
/// The lost transmuter of the wizard quests.
/// </summary>
public class Transmuter : EnemyBase
{
	public Transmuter(int _level)
		: base(_level, "Transmuter", 8192 | 32, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new FindTransmuterEvent(this) }));
	}
}
