/// <summary>
/// Boss version of the vampire, also given UndeadEffect as a trait.
/// </summary>
public class VampireBoss : EnemyBoss
{
	public VampireBoss(int _level)
		: base(_level, "VampireBoss", 8192 | 11, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
	}
}
