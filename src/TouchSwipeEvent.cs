using Common;
using UnityEngine;

/// <summary>
/// A swipe on the touch screen.
/// </summary>
public class TouchSwipeEvent : GameEvent
{
	public Vector2 swipeDirection;

	public TouchSwipeEvent(Vector2 _swipeDirection)
	{
		swipeDirection = _swipeDirection;
		storeEvent = false;
	}
}
