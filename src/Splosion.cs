/// <summary>
/// A walking bomb: speaking to it offers to light its fuse.
/// </summary>
public class Splosion : EnemyBase
{
	public Splosion(int _level)
		: base(_level, "Splosion", 8192 | 28, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new SplosionSubEvent(this) }));
	}
}
