/// <summary>
/// The desert dragon: speaking to it locks a curse on the player and brings the plants.
/// </summary>
public class DesertDragon : EnemyBase
{
	public DesertDragon(int _level)
		: base(_level, "DesertDragon", 8192 | 27, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new DesertDragonLockCurseEvent() }));
	}
}
