/// <summary>
/// Which way the advisor's hand faces; a left hand is drawn mirrored.
/// </summary>
public enum AdvisorHandAppearanceEnum {
	left,
	right
}
