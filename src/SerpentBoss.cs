/// <summary>
/// A boss made with the Serpent's base value, without its poison trait.
/// </summary>
public class SerpentBoss : EnemyBoss
{
	public SerpentBoss(int _level)
		: base(_level, "SerpentBoss", 8192 | 6, 1.0f, 1.0f)
	{
	}
}
