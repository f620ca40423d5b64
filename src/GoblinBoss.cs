/// <summary>
/// A boss with the same values as Goblin, built on EnemyBoss instead.
/// </summary>
public class GoblinBoss : EnemyBoss
{
	public GoblinBoss(int _level)
		: base(_level, "GoblinBoss", 8192 | 2, 1.0f, 1.0f)
	{
	}
}
