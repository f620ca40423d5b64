using Common;

/// <summary>
/// A slider was clicked (true) or released (false).
/// </summary>
public class SlideScrollEvent : GameEvent
{
	public Slider parent;
	public bool clickDown;

	public SlideScrollEvent(Slider _parent, bool _clickDown)
	{
		parent = _parent;
		clickDown = _clickDown;
		storeEvent = false;
	}
}
