/// <summary>
/// Wizard player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassWizard : PlayerClass
{
	public ClassWizard()
		: base("Wizard", 22568, 53269)
	{
	}
}
