/// <summary>
/// Enemy built for a given level; AddTraits gives it DeathGazeEffect.
/// </summary>
public class Gorgon : EnemyBase
{
	public Gorgon(int _level)
		: base(_level, "Gorgon", 8192 | 8, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(DeathGazeEffect));
	}
}
