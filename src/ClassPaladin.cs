/// <summary>
/// Paladin player class with base settings only; the Church buildings list it.
/// </summary>
public class ClassPaladin : PlayerClass
{
	public ClassPaladin()
		: base("Paladin", 22567, 53257)
	{
	}
}
