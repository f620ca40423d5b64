/*
 * Forwards scrollbar press state and scroll amounts from events directly to the target scroll
 * group.
 */
using UnityEngine;

public class ScrollGroupHandler : GameEventHandler
{
	public ScrollGroupHandler() : base(1)
	{
		typeList.Add(typeof(UIScrollEvent));
		typeList.Add(typeof(ScrollbarMouseEvent));
	}
	
	public virtual void ProcessGameEvent(ScrollbarMouseEvent _event)
	{
		// The press flag is copied as is, so a release event clears it.
		_event.parent.ClickedDown = _event.clickDown;
	}
	
	public virtual void ProcessGameEvent(UIScrollEvent _event)
	{
		_event.group.Scroll(_event.amount);
	}
}
