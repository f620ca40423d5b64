/// <summary>
/// Venus: speaking to her offers three gifts, one to choose.
/// </summary>
public class Venus : EnemyBase
{
	public Venus(int _level)
		: base(_level, "Venus", 8192 | 29, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new VenusEvent(this) }));
	}
}
