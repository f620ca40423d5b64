public class Spider : EnemyBase
{
	public Spider(int _level)
		: base(_level, "Spider", 8192 | 37, 1.0f, 1.0f)
	{
	}
}
