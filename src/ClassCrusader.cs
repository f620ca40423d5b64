/// <summary>
/// Crusader player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassCrusader : PlayerClass
{
	public ClassCrusader()
		: base("Crusader", 22572, 53273)
	{
	}
}
