/// <summary>
/// Not stored for replay; sets or clears the flags on the layer set.
/// </summary>
public class LayerFlagSetEvent : GameEvent
{
	public LayerSet layerSet;
	public FlagsBase flags;
	public bool set;

	public LayerFlagSetEvent(LayerSet _layerSet, FlagsBase _flags, bool _set)
	{
		layerSet = _layerSet;
		flags = _flags;
		set = _set;
		storeEvent = false;
	}
}
