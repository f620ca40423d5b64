/// <summary>
/// Boss enemy built from a level, with GooBlob's numeric base arguments.
/// </summary>
public class GooBlobBoss : EnemyBoss
{
	public GooBlobBoss(int _level)
		: base(_level, "GooBlobBoss", 8192 | 5, 1.0f, 1.0f)
	{
	}
}
