/// <summary>
/// A boss enemy built with the same constructor values as Bandit.
/// </summary>
public class BanditBoss : EnemyBoss
{
	public BanditBoss(int _level)
		: base(_level, "BanditBoss", 8192 | 9, 1.0f, 1.0f)
	{
	}
}
