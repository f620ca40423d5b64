using Common;

/// <summary>
/// Takes back a preparation.
/// </summary>
public class RemovePrepEvent : GameEvent
{
	public BuildingSlot prep;

	public RemovePrepEvent(BuildingSlot _prep)
	{
		prep = _prep;
		storeEvent = false;
	}
}
