/*
 * Handles the same two scroll events as the mouse version, passing the press state and scroll
 * amount through unchanged.
 */
using UnityEngine;

public class ScrollGroupTouchHandler : GameEventHandler {

	public ScrollGroupTouchHandler() : base(1){
		typeList.Add(typeof(UIScrollEvent));
		typeList.Add(typeof(ScrollbarMouseEvent));
	}
	
	public virtual void ProcessGameEvent(ScrollbarMouseEvent _event){
		// The handler stores only the press flag; it does no movement itself.
		_event.parent.ClickedDown = _event.clickDown;
	}
	
	public virtual void ProcessGameEvent(UIScrollEvent _event){
		_event.group.Scroll(_event.amount);
	}

}
