/// <summary>
/// A boss with the same values as Goat, built on EnemyBoss instead.
/// </summary>
public class GoatBoss : EnemyBoss
{
	public GoatBoss(int _level)
		: base(_level, "GoatBoss", 5120, 1.0f, 1.0f)
	{
	}
}
