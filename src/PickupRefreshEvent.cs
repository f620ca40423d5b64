using Common;

/// <summary>
/// A pickup changed, so panels tied to the tile are refreshed.
/// </summary>
public class PickupRefreshEvent : GameEvent
{
	public PickupRefreshEvent()
	{
		storeEvent = false;
	}
}
