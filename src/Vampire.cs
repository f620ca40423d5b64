/// <summary>
/// Vampire enemy at the given level, carrying UndeadEffect as its trait.
/// </summary>
public class Vampire : EnemyBase
{
	public Vampire(int _level)
		: base(_level, "Vampire", 8192 | 11, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
	}
}
