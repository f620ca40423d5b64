/// <summary>
/// Berserker player class that adds a single class handler.
/// </summary>
public class ClassBerserker : PlayerClass
{
	public ClassBerserker()
		: base("Berserker", 22563, 53265)
	{
		handlers.Add(typeof(ClassBerserkerHandler));
	}
}
