/// <summary>
/// A boss enemy whose class adds no traits of its own.
/// </summary>
public class WarlockBoss : EnemyBoss
{
	public WarlockBoss(int _level)
		: base(_level, "WarlockBoss", 8192 | 3, 1.0f, 1.0f)
	{
	}
}
