/// <summary>
/// Not stored for replay; like SlideScrollEvent, the scroll bar of the group was clicked (true)
/// or released (false).
/// </summary>
public class ScrollbarMouseEvent : GameEvent
{
	public ScrollGroup parent;
	public bool clickDown;

	public ScrollbarMouseEvent(ScrollGroup _parent, bool _clickDown)
	{
		parent = _parent;
		clickDown = _clickDown;
		storeEvent = false;
	}
}
