/// <summary>
/// Rogue player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassRogue : PlayerClass
{
	public ClassRogue()
		: base("Rogue", 22564, 53266)
	{
	}
}
