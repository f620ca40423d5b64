/// <summary>
/// How the scaled scene is filtered. Reset means no choice made yet, so the saved one applies.
/// </summary>
public enum FilterModeEnum
{
	Reset,
	Point,
	Bilinear
}
