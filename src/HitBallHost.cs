/// <summary>
/// 
/// </summary>
public class HitBallHost : EnemyBase
{
	public HitBallHost(int _level)
		: base(_level, "HitBallHost", 8192 | 22, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		// Gives the host a PacifistEffect that carries a HitBallSubDungeonEvent naming this host.
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new HitBallSubDungeonEvent(this) }));
	}
}
