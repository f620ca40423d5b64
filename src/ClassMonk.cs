/// <summary>
/// Monk player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassMonk : PlayerClass
{
	public ClassMonk()
		: base("Monk", 22561, 53263)
	{
	}
}
