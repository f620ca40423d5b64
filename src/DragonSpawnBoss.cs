/// <summary>
/// Boss form of DragonSpawn, passing EnemyBoss the same last three arguments.
/// </summary>
public class DragonSpawnBoss : EnemyBoss
{
	public DragonSpawnBoss(int _level)
		: base(_level, "DragonSpawnBoss", 8192 | 7, 1.0f, 1.0f)
	{
	}
}
