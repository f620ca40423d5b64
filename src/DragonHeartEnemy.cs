/// <summary>
/// Enemy whose traits add NoExperienceEffect to its own effects.
/// </summary>
public class DragonHeartEnemy : EnemyBase
{
	public DragonHeartEnemy(int _level)
		: base(_level, "DragonHeart", 8192 | 19, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(NoExperienceEffect));
	}
}
