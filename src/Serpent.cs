/// <summary>
/// An enemy whose one added trait is the PoisonStrikeEffect, added in AddTraits.
/// </summary>
public class Serpent : EnemyBase
{
	public Serpent(int _level)
		: base(_level, "Serpent", 8192 | 6, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(PoisonStrikeEffect));
	}
}
