/// <summary>
/// An enemy that gets the berserk enemy effect as its trait.
/// </summary>
public class MeatMan : EnemyBase
{
	public MeatMan(int _level)
		: base(_level, "MeatMan", 8192, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(BerserkEnemyEffect));
	}
}
