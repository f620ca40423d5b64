/// <summary>
/// Enemy built at the given level with fixed id and factors.
/// </summary>
public class HitBaller1 : EnemyBase
{
	public HitBaller1(int _level)
		: base(_level, "HitBaller1", 8192 | 13, 1.0f, 1.0f)
	{
	}
}
