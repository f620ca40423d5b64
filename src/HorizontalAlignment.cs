/// <summary>
/// Left, centre or right placement along a horizontal line.
/// </summary>
public enum HorizontalAlignment {
	Left,
	Center,
	Right
}
