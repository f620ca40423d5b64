/// <summary>
/// The lost tinker of the wizard quests.
/// </summary>
public class Tinker : EnemyBase
{
	public Tinker(int _level)
		: base(_level, "Tinker", 8192 | 31, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new FindTinkerEvent(this) }));
	}
}
