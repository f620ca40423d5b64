/// <summary>
/// A boss enemy that adds the undead effect to its traits.
/// </summary>
public class WraithBoss : EnemyBoss
{
	public WraithBoss(int _level)
		: base(_level, "WraithBoss", 8192 | 4, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
	}
}
