/// <summary>
/// Boss enemy built from a level, with Golem's numeric base arguments.
/// </summary>
public class GolemBoss : EnemyBoss
{
	public GolemBoss(int _level)
		: base(_level, "GolemBoss", 8192 | 10, 1.0f, 1.0f)
	{
	}
}
