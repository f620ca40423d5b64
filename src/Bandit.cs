/// <summary>
/// An enemy of the given level, named "Bandit" in its base call.
/// </summary>
public class Bandit : EnemyBase
{
	public Bandit(int _level)
		: base(_level, "Bandit", 8192 | 9, 1.0f, 1.0f)
	{
	}
}
