/// <summary>
/// Boss enemy built from a level, with Gorgon's numeric base arguments.
/// </summary>
public class GorgonBoss : EnemyBoss
{
	public GorgonBoss(int _level)
		: base(_level, "GorgonBoss", 8192 | 8, 1.0f, 1.0f)
	{
	}
}
