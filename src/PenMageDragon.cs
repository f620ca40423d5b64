/// <summary>
/// 
/// </summary>
public class PenMageDragon : EnemyBase
{
	public PenMageDragon(int _level)
		: base(_level, "PenMageDragon", 8192 | 24, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		// Attacking this enemy raises a PenMageSubDungeonEvent for this dragon instead of starting
		// a fight.
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new PenMageSubDungeonEvent(this) }));
	}
}
