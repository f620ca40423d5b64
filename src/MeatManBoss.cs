/// <summary>
/// A boss enemy that passes its level and name to EnemyBoss.
/// </summary>
public class MeatManBoss : EnemyBoss
{
	public MeatManBoss(int _level)
		: base(_level, "MeatManBoss", 8192, 1.0f, 1.0f)
	{
	}
}
