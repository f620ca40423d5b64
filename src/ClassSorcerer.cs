/// <summary>
/// Sorcerer player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassSorcerer : PlayerClass
{
	public ClassSorcerer()
		: base("Sorcerer", 22570, 53271)
	{
	}
}
