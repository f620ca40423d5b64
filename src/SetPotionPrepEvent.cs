using Common;

/// <summary>
/// Chooses (true) or drops (false) a potion preparation.
/// </summary>
public class SetPotionPrepEvent : GameEvent
{
	public BuildingSlot slot;
	public bool set;

	public SetPotionPrepEvent(BuildingSlot _slot, bool _set)
	{
		slot = _slot;
		set = _set;
		storeEvent = false;
	}
}
