/// <summary>
/// An undead enemy that also adds the blink effect to its traits.
/// </summary>
public class Wraith : EnemyBase
{
	public Wraith(int _level)
		: base(_level, "Wraith", 8192 | 4, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(UndeadEffect));
		effects.AddEffect(typeof(BlinkEffect));
	}
}
