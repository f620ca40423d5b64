/*
 * Pairs a PrepOverlayButton with a BuildingPanel_Veto, both stored as given, and clears
 * storeEvent.
 */
using Common;

public class DragVetoSlotReleaseEvent : GameEvent
{
	public PrepOverlayButton button;
    public BuildingPanel_Veto panel;

    public DragVetoSlotReleaseEvent(PrepOverlayButton _button, BuildingPanel_Veto _panel)
	{
		panel = _panel;
        button = _button;
        storeEvent = false;
	}
}
