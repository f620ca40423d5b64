/// <summary>
/// A boss enemy that adds the undead effect to its traits.
/// </summary>
public class ZombieBoss : EnemyBoss
{
	public ZombieBoss(int _level)
		: base(_level, "ZombieBoss", 8192 | 1, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
	}
}
