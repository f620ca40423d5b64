using UnityEngine;

/// <summary>
/// Not stored for replay; plays the building demolition animation at the named layer button
/// of the panel.
/// </summary>
public class AnimBuildingDestroyEvent : GameEvent
{
	public float delay;
	public LayerPanelBase panel;
	public string layerButtonName;
	public Vector3 localPosition;

	public AnimBuildingDestroyEvent(float _delay, LayerPanelBase _panel, string _layerButtonName, Vector3 _localPosition)
	{
		delay = _delay;
		panel = _panel;
		layerButtonName = _layerButtonName;
		localPosition = _localPosition;
		storeEvent = false;
	}
}
