/// <summary>
/// Base of the score screen's stat displays: an object of a given size with a button showing the
/// stat's picture, whose tooltip explains it.
/// </summary>
public class StatDisplay : DDGameObject {
	protected ButtonBase imageButton;

	public StatDisplay() : base() {}
}
