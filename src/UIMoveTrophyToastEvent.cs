using Common;

/// <summary>
/// Moves the trophy toast to the front of the queue.
/// </summary>
public class UIMoveTrophyToastEvent : GameEvent
{
	public UIMoveTrophyToastEvent()
	{
		storeEvent = false;
	}
}
