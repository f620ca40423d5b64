/// <summary>
/// Enemy built at the given level, differing from HitBaller1 only in id.
/// </summary>
public class HitBaller2 : EnemyBase
{
	public HitBaller2(int _level)
		: base(_level, "HitBaller2", 8192 | 14, 1.0f, 1.0f)
	{
	}
}
