/// <summary>
/// Thief player class with base settings only; it adds no traits or handlers.
/// </summary>
public class ClassThief : PlayerClass
{
	public ClassThief()
		: base("Thief", 22569, 53270)
	{
	}
}
