/*
 * Holds a veto index and its info panel, stored as given, and clears storeEvent.
 */
using Common;

public class VetoClearConfirmEvent : GameEvent
{
	public int vetoIndex;
	public InfoPanelBase panel;

	public VetoClearConfirmEvent(int _vetoIndex, InfoPanelBase _panel)
	{
		panel = _panel;
		vetoIndex = _vetoIndex;
		storeEvent = false;
	}
}
