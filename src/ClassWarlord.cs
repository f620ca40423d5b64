/// <summary>
/// Warlord player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassWarlord : PlayerClass
{
	public ClassWarlord()
		: base("Warlord", 22571, 53272)
	{
	}
}
