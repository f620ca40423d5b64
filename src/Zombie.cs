/// <summary>
/// An undead enemy that also adds the revive effect to its traits.
/// </summary>
public class Zombie : EnemyBase
{
	public Zombie(int _level)
		: base(_level, "Zombie", 8192 | 1, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
		effects.AddEffect(typeof(ReviveEffect));
	}
}
