/// <summary>
/// Tinker player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassTinker : PlayerClass
{
	public ClassTinker()
		: base("Tinker", 22574, 53275)
	{
	}
}
