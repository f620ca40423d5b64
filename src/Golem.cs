/// <summary>
/// Enemy built for a given level; AddTraits gives it KnockBackStrikeEffect.
/// </summary>
public class Golem : EnemyBase
{
	public Golem(int _level)
		: base(_level, "Golem", 8192 | 10, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(KnockBackStrikeEffect));
	}
}
