/// <summary>
/// Three vertical placement choices: top, center or bottom.
/// </summary>
public enum VerticalAlignment {
	Top,
	Center,
	Bottom
}
