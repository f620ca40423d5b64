/// <summary>
/// The Pan labyrinth's boss; the labyrinth has him speak when it is entered.
/// </summary>
public class Marwood : EnemyBoss
{
	public Marwood(int _level)
		: base(_level, "Marwood", 8192 | 25, 1.0f, 1.0f)
	{
	}
}
