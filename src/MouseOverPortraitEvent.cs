using Common;

/// <summary>
/// The mouse moved onto (true) or off (false) the player portrait.
/// </summary>
public class MouseOverPortraitEvent : GameEvent
{
	public bool over;

	public MouseOverPortraitEvent(bool _over)
	{
		over = _over;
		storeEvent = false;
	}
}
