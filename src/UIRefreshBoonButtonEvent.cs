using Common;

/// <summary>
/// Refreshes a boon button.
/// </summary>
public class UIRefreshBoonButtonEvent : GameEvent
{
	public BoonButton button;

	public UIRefreshBoonButtonEvent(BoonButton _button)
	{
		button = _button;
		storeEvent = false;
	}
}
