/// <summary>
/// A boss enemy built only from its level and fixed base values.
/// </summary>
public class SeaWarrior : EnemyBoss
{
	public SeaWarrior(int _level)
		: base(_level, "SeaWarrior", 8192 | 12, 1.0f, 1.0f)
	{
	}
}
