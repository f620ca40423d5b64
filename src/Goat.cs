/// <summary>
/// An enemy that passes its level, name and fixed values to EnemyBase.
/// </summary>
public class Goat : EnemyBase
{
	public Goat(int _level)
		: base(_level, "Goat", 5120, 1.0f, 1.0f)
	{
	}
}
