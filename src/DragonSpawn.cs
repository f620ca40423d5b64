/// <summary>
/// Plain enemy that only passes its level and settings to EnemyBase.
/// </summary>
public class DragonSpawn : EnemyBase
{
	public DragonSpawn(int _level)
		: base(_level, "DragonSpawn", 8192 | 7, 1.0f, 1.0f)
	{
	}
}
