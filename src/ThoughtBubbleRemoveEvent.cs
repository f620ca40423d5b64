using Common;

/// <summary>
/// Hides the thought bubble.
/// </summary>
public class ThoughtBubbleRemoveEvent : GameEvent
{
	public ThoughtBubbleRemoveEvent()
	{
		storeEvent = false;
	}
}
