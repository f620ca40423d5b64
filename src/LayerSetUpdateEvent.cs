/// <summary>
/// Not stored for replay; redraws the layer set from its flags.
/// </summary>
public class LayerSetUpdateEvent : GameEvent
{
	public LayerSet layerSet;

	public LayerSetUpdateEvent(LayerSet _layerSet)
	{
		layerSet = _layerSet;
		storeEvent = false;
	}
}
