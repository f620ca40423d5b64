/// <summary>
/// An enemy that passes its level, its name and fixed values to EnemyBase.
/// </summary>
public class LekonGoat : EnemyBase
{
	public LekonGoat(int _level)
		: base(_level, "LekonGoat", 5120, 1.0f, 1.0f)
	{
	}
}
