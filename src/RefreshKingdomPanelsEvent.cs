using Common;

/// <summary>
/// Refreshes the kingdom panels.
/// </summary>
public class RefreshKingdomPanelsEvent : GameEvent
{
	public RefreshKingdomPanelsEvent()
	{
		storeEvent = false;
	}
}
