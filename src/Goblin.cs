/// <summary>
/// An enemy that passes its level, name and fixed values to EnemyBase.
/// </summary>
public class Goblin : EnemyBase
{
	public Goblin(int _level)
		: base(_level, "Goblin", 8192 | 2, 1.0f, 1.0f)
	{
	}
}
