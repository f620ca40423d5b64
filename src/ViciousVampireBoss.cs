/// <summary>
/// A boss enemy that adds the undead effect to its traits.
/// </summary>
public class ViciousVampireBoss : EnemyBoss
{
	public ViciousVampireBoss(int _level)
		: base(_level, "ViciousVampireBoss", 8192 | 11, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
	}
}
