/*
 * Has no payload; the constructor only turns storeEvent off.
 */
using Common;
using UnityEngine;

public class LockerSlotAddEvent : GameEvent
{
	public LockerSlotAddEvent()
	{
		storeEvent = false;
	}
}
