/// <summary>
/// Priest player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassPriest : PlayerClass
{
	public ClassPriest()
		: base("Priest", 22566, 53268)
	{
	}
}
