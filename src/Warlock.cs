/// <summary>
/// An enemy that adds a mana-burn strike to its traits.
/// </summary>
public class Warlock : EnemyBase
{
	public Warlock(int _level)
		: base(_level, "Warlock", 8192 | 3, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(ManaBurnStrikeEffect));
	}
}
