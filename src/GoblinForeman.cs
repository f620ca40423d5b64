/// <summary>
/// The goblin foreman of the wizard quests.
/// </summary>
public class GoblinForeman : EnemyBase
{
	public GoblinForeman(int _level)
		: base(_level, "GoblinForeman", 8192 | 33, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new GoblinForemanEvent(this) }));
	}
}
