/// <summary>
/// Enemy built at the given level, differing from HitBaller2 only in id.
/// </summary>
public class HitBaller3 : EnemyBase
{
	public HitBaller3(int _level)
		: base(_level, "HitBaller3", 8192 | 15, 1.0f, 1.0f)
	{
	}
}
