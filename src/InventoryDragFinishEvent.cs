using Common;

/// <summary>
/// An inventory drag has ended, so panels may change again.
/// </summary>
public class InventoryDragFinishEvent : GameEvent
{
	public InventoryDragFinishEvent()
	{
		storeEvent = false;
	}
}
