using Common;

/// <summary>
/// An interface animation has started.
/// </summary>
public class UIAnimationStartedEvent : GameEvent
{
	public UIAnimationStartedEvent()
	{
		storeEvent = false;
	}
}
