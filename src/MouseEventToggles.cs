/// <summary>
/// The two states a toggle button fires events for.
/// </summary>
public enum MouseEventToggles
{
	toggledOn,
	toggledOff
}
