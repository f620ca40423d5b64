/// <summary>
/// Enemy that the desert dragon's handler spawns three at a time.
/// </summary>
public class DesertPlant : EnemyBase
{
	public DesertPlant(int _level)
		: base(_level, "DesertPlant", 8192 | 36, 1.0f, 1.0f)
	{
	}
}
