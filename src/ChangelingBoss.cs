/// <summary>
/// Boss made at the given level, with its name and other base settings fixed.
/// </summary>
public class ChangelingBoss : EnemyBoss
{
	public ChangelingBoss(int _level)
		: base(_level, "ChangelingBoss", 8192 | 20, 1.0f, 1.0f)
	{
	}
}
