/// <summary>
/// 
/// </summary>
public class SaintSolitude : EnemyBase
{
	public SaintSolitude(int _level)
		: base(_level, "SaintSolitude", 8192 | 21, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		// The pacifist trait carries a solitude sub-dungeon event built with this enemy as its
		// argument.
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new SolitudeSubDungeonEvent(this) }));
	}
}
