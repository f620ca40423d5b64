/// <summary>
/// Carries ignoreLoading. The parameterless constructor is the same as passing false, and both
/// constructors clear storeEvent.
/// </summary>
public class DungeonRunRecheckAvailabilityEvent : GameEvent
{
	public bool ignoreLoading;

	public DungeonRunRecheckAvailabilityEvent(bool _ignoreLoading)
	{
		ignoreLoading = _ignoreLoading;
		storeEvent = false;
	}

	public DungeonRunRecheckAvailabilityEvent()
	{
		ignoreLoading = false;
		storeEvent = false;
	}
}
