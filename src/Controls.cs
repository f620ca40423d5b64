/// <summary>
/// Which input scheme the game runs with. This is the desktop build: mouse and keyboard, no touch.
/// </summary>
public static class Controls
{
	private static bool touchMode = false;

	public static bool TouchMode
	{
		get { return touchMode; }
	}

	public static bool MouseMode
	{
		get { return !touchMode; }
	}

	/// <summary>
	/// Swipes move the hero only where swipes exist, in touch mode.
	/// </summary>
	public static bool SwipeToMove
	{
		get { return touchMode; }
	}
}
