/// <summary>
/// Which side, left or right, an image is aligned to.
/// </summary>
public enum ImageAlign {
	left,
	right
}
