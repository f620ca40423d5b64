/*
 * Holds a veto slot index and an info panel unchanged, and turns storeEvent off.
 */
using Common;
using UnityEngine;

public class RealeaseOnVetoSlotEvent : GameEvent
{
	public int slotIndex;
	public InfoPanelBase panel;

	public RealeaseOnVetoSlotEvent(int _slotIndex, InfoPanelBase _panel)
	{
		slotIndex = _slotIndex;
		panel = _panel;
		storeEvent = false;
	}
}
